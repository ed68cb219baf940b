/*
 * Hides the kills object at start when no championship is saved, or when the saved championship
 * and its race number match one of the listed pairs.
 */
using UnityEngine;

public class IfRaceResult : MonoBehaviour {
	public GameObject kills;
	[SerializeField]
	private int championshipnumber;

	// Use this for initialization
	void Start () {
		//starting zones
		championshipnumber = PlayerPrefs.GetInt ("championshipnumber"  , 0);
		if (championshipnumber==0) {
			kills.SetActive (false);
		}
		//within starting zones
		if (championshipnumber == 6 && PlayerPrefs.GetInt("racenumber"+championshipnumber,0) == 13) {
			kills.SetActive (false);
		}
		// The race number is read from a key built from the championship, such as racenumber7, and
		// defaults to 0.
		if (championshipnumber== 7 && PlayerPrefs.GetInt("racenumber"+championshipnumber,0) == 4) {
			kills.SetActive (false);
		}
		if (championshipnumber== 8 && PlayerPrefs.GetInt("racenumber"+championshipnumber,0) == 4) {
			kills.SetActive (false);
		}
		if (championshipnumber== 9 && PlayerPrefs.GetInt("racenumber"+championshipnumber,0) == 1) {
			kills.SetActive (false);
		}
		if (championshipnumber== 10 && PlayerPrefs.GetInt("racenumber"+championshipnumber,0) == 4) {
			kills.SetActive (false);
		}
	}
}
