/*
 * Counts the player's laps from tagged triggers, shows the count in lapText, and reveals countdown
 * markers as the number of laps remaining falls to zero. exitandsave adds this race's laps to a
 * total kept in PlayerPrefs and then loads the main menu.
 */
using UnityEngine;

public class LapCounterFone : MonoBehaviour {



	public bool sector1 = false;
	public bool sector2 = false;
	public bool sector3 = false;

	public GameObject five;
	public GameObject four;
	public GameObject three;
	public GameObject two;
	public GameObject one;
	public GameObject finish;
	public bool finishline = false;
	public int lap =0;
	public float totallaps = 0;
	public string totallapstring;
	public UnityEngine.UI.Text lapText;
	public int numberoflaps;


	// Use this for initialization
	void Start () {

		lapText.text = lap.ToString ("F0") + " " + totallapstring;

		// Reads the stored running total, which is 0 if nothing is saved yet.
		numberoflaps = PlayerPrefs.GetInt ("numberoflaps");

	}

	// Update is called once per frame
	void Update () {

	}


	void OnTriggerStay (Collider other){

		if (other.GetComponent<Collider>().tag == "Sector1"){
			sector1 = true;
			// Sector 1 also clears sector 3 here, so sector 3 must be reached again after sector
			// 1.
			sector3 = false;
			finishline = false;
		}
		if (other.GetComponent<Collider>().tag == "Sector2"){
			sector2 = true;

		}
		if (other.GetComponent<Collider>().tag == "Sector3"){
			sector3 = true;

		}
		if (other.GetComponent<Collider>().tag == "finishline"){

			finishline = true;
		}
		if (sector1 == true && sector2 == true && sector3 == true){
			if (finishline == true){
				lap = lap +1;
				sector1 = false;
				sector2 = false;
				sector3 = false;
				finishline = false;

				lapText.text = lap.ToString("F0") + " "+ totallapstring;
			}
		}
		// Laps remaining is totallaps minus lap: with 5 total and 2 done it is 3, which activates
		// three. Markers that are already shown stay on until the difference hits 0.
		if (totallaps-lap == 5){
			five.SetActive (true);
		}
		if (totallaps-lap == 4){
			four.SetActive (true);
		}
		if (totallaps-lap == 3){
			three.SetActive (true);
		}
		if (totallaps-lap == 2){
			two.SetActive (true);
		}
		if (totallaps-lap == 1){
			one.SetActive (true);
		}
		if (totallaps-lap == 0){
			five.SetActive (false);
			four.SetActive (false);
			three.SetActive (false);
			two.SetActive (false);
			one.SetActive (false);
			finish.SetActive (true);

		}

	

		
	}

	public void exitandsave (){
		// With 40 stored and 3 laps, the key becomes 43.
		PlayerPrefs.SetInt ("numberoflaps", numberoflaps+lap);
		Application.LoadLevel("MainMenu");
	}
	
	
	
}
