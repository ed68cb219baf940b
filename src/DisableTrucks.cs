/*
 * Hides truck objects by the saved skill level, which Awake reads so the value is loaded before
 * Start applies it.
 */
using UnityEngine;
using UnityEngine.UI;

public class DisableTrucks : MonoBehaviour {
    public int skilllevel;
    public GameObject truck1;
    public GameObject truck2;
    public GameObject truck3;
    public GameObject truck4;
    public GameObject truck5;
    public GameObject truck6;
    public GameObject truck7;
    public GameObject truck8;
    public GameObject truck9;





    void Awake () {

      // A missing key gives 0, which matches no branch, so all trucks stay as placed.
      skilllevel = PlayerPrefs.GetInt("SkillLevel", 0);
    }
	
	void Start () {

        if (skilllevel == 1)
        {
            truck1.SetActive(false);
            truck2.SetActive(false);
            truck3.SetActive(false);
            truck4.SetActive(false);
            truck5.SetActive(false);
            truck6.SetActive(false);
            truck7.SetActive(false);
            truck8.SetActive(false);
            truck9.SetActive(false);
        }

        // Level 2 hides the first five of the nine trucks hidden at level 1.
        if (skilllevel == 2)
        {
            truck1.SetActive(false);
            truck2.SetActive(false);
            truck3.SetActive(false);
            truck4.SetActive(false);
            truck5.SetActive(false);
        }

    }
	


}
