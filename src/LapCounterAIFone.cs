/*
 * Counts laps for the object it sits on from the tagged triggers it stays inside. Each tag sets
 * its own flag, and once all three sectors and the finish are set, lap rises by one and every flag
 * clears.
 */
using UnityEngine;

public class LapCounterAIFone : MonoBehaviour {



	public bool sector1 = false;
	public bool sector2 = false;
	public bool sector3 = false;
	public bool finishline = false;

	public float lap =0;


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	
	
	void OnTriggerStay (Collider other){
		
		if (other.GetComponent<Collider>().tag == "Sector1"){
			sector1 = true;
			// A finish flag set before sector 1 is dropped here, so the finish has to be reached
			// after sector 1 to count.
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
			}
		}
		
	}
}
