/*
 * Tracks progress round a ten-checkpoint course. OnTriggerEnter advances trackcompletion only when
 * the next checkpoint in order is entered, and it raises flags that Update consumes on its next
 * run. Update turns lapcomplete into a lap increment and lapaddition into a lapplus increment,
 * then clears both flags so each is counted once. The lap total comes from the stored skill level,
 * and lapText is touched only when human is set.
 */
using UnityEngine;
using UnityEngine.UI;

public class LapMonsterTruckHuman : MonoBehaviour {
	
	
	public bool checkpoint1 = false;
	public bool checkpoint2 = false;
	public bool checkpoint3 = false;
	public bool checkpoint4 = false;
	public bool checkpoint5 = false;
	public bool checkpoint6 = false;
	public bool checkpoint7 = false;
	public bool checkpoint8 = false;
	public bool checkpoint9 = false;
	public bool checkpoint10 = false;
	
	public int trackcompletion = 0;
	public int lapplus = 0;
	
	public bool finishline = false;
	public float lap =0;
	public bool lapcomplete = false;
	public bool lapaddition = false;
	public float totallaps = 0;
	public string totallapstring;
	public Text lapText;
	public bool human = false;

	public int skilllevel;
	public int totallaptxt;
	// Use this for initialization
	void Start () {
		// Skill level defaults to 1 when none is stored. Levels 1 to 3 give that many laps, and
		// any other value leaves totallaps at 0.
		skilllevel = PlayerPrefs.GetInt ("SkillLevel", 1);

		if (skilllevel == 1){
			totallaps = 1;
		}
		if (skilllevel == 2){
			totallaps = 2;
		}
		if(skilllevel == 3){
			totallaps = 3;
		}

		if (human){
			lapText.text = "0 of " + totallaps;
		}
	}
	
	// Update is called once per frame
	void Update () {
		
		// Checkpoint 1 raises lapcomplete even at the start, so lap reads 1 during the first lap.
		// With 2 laps it goes 1, 2, then 3 on the third crossing, where lap > totallaps shows
		// Finished.
		if (lapcomplete == true){
			lap = lap+1;
			if (human){
			lapText.text = lap.ToString("F0") + " of "+ totallaps;
				if (lap > totallaps){
					lapText.text = "Finished";
				}
			}
			
			lapcomplete = false;
		}
		// lapplus rises once per Update that finds the flag set. That is one per accepted
		// checkpoint, unless two arrive before the same Update.
		if (lapaddition == true){
			lapplus = lapplus+1;
			lapaddition = false;
		}

	}
	
	void OnTriggerEnter (Collider other){
		
		if (other.GetComponent<Collider>().tag == "Checkpoint1"){
			// Accepted only from the start value or after checkpoint 10, so touching checkpoint 1
			// again mid-lap does nothing.
			if (trackcompletion == 0 || trackcompletion == 10 || trackcompletion == 20 ){
				trackcompletion = 1;
				if (trackcompletion > 0){
					lapcomplete = true;
					lapaddition = true;
				}

			}
		}
		//second
		if (other.GetComponent<Collider>().tag == "Checkpoint2" ){
			// Each later checkpoint counts only when the one before it was the last reached.
			// Skipping one leaves trackcompletion stuck until the skipped checkpoint is entered.
			if (trackcompletion == 1 ){
				trackcompletion = 2;
				lapaddition = true;
			}
		}
		if (other.GetComponent<Collider>().tag == "Checkpoint3" ){
			if (trackcompletion == 2 ){
				trackcompletion = 3;
				lapaddition = true;
			}
		}
		if (other.GetComponent<Collider>().tag == "Checkpoint4" ){
			if (trackcompletion == 3 ){
				trackcompletion = 4;
				lapaddition = true;
			}
		}
		if (other.GetComponent<Collider>().tag == "Checkpoint5" ){
			if (trackcompletion == 4 ){
				trackcompletion = 5;
				lapaddition = true;
			}
		}
		if (other.GetComponent<Collider>().tag == "Checkpoint6" ){
			if (trackcompletion == 5 ){
				trackcompletion = 6;
				lapaddition = true;
			}
		}
		if (other.GetComponent<Collider>().tag == "Checkpoint7" ){
			if (trackcompletion == 6 ){
				trackcompletion = 7;
				lapaddition = true;
			}
		}
		if (other.GetComponent<Collider>().tag == "Checkpoint8" ){
			if (trackcompletion == 7 ){
				trackcompletion = 8;
				lapaddition = true;
			}
		}
		if (other.GetComponent<Collider>().tag == "Checkpoint9" ){
			if (trackcompletion == 8 ){
				trackcompletion = 9;
				lapaddition = true;
			}
		}
		if (other.GetComponent<Collider>().tag == "Checkpoint10" ){
			if (trackcompletion == 9 ){
				trackcompletion = 10;
				lapaddition = true;
			}
		}


		
	}
	
}
