/*
 * Times a race for the player's vehicle and saves progress, records and reward money through
 * PlayerPrefs. Start loads saved values and the stored record, then startrace runs a 3-2-1-GO
 * countdown that holds the car and starts the millisecond timer at GO. OnTriggerStay counts a lap
 * only after the three sector triggers are passed in order and the finish line is reached. Update
 * turns that lap into a stored lap time, a fastest-lap label and a timer reset. When the public
 * flags stagefinished or stagecomplete are raised, Update saves rewards, record times and stage
 * flags, and the public button methods pay the doubled reward or none before loading MainMenu.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;

public class TimerMonsterTruck : MonoBehaviour {

	public Text startcountdown;    
	public Text laptime;
	public Text fastest;
	public Text lastlaptime;
	public bool sector1 = false;
	public bool sector2 = false;
	public bool sector3 = false;
	/// <summary>
	/// Starts true and is cleared as soon as the finish reward is written, so money is credited on
	/// one frame only.
	/// </summary>
	public bool checkednum = true;

	public float startTime;
	public float fullTime;
	public float bestTime;
	public float lastFLTime;
	public float lastlap;
	public float finishRaceTime;
	private string bestTimeString;
	private string lastLapTimeString;

	public int lapCount;
	public bool checkpoint;
	public bool selected;
	public bool lapcomplete;
	public bool finishline;
	public bool raceStarted;

	public bool timertt;
	/// <summary>
	/// Whole milliseconds of the current lap, floored from totalTimems each frame; both are zeroed
	/// when a lap is counted.
	/// </summary>
	public int totalTimett;	
	float totalTimems;
	/// <summary>
	/// Best lap or stored record in milliseconds, loaded from a stageNtime key in Start and lowered
	/// by faster laps in Update.
	/// </summary>
	public int besttime;
	public float totallaps;
	/// <summary>
	/// Laps counted so far; only the first three are copied into lap1, lap2 and lap3.
	/// </summary>
	public int lapsdone = 0;
	public Text totaltime;
	public bool gettime;
	public bool stage1;
	public bool stage2;
	public bool stage3;
	public bool stage4;
	public bool stage5;
	public bool stage6;

	/// <summary>
	/// Read from the "mode" key; when the stage completes, 99 sets win to false and 999 sets it to
	/// true.
	/// </summary>
	public int mode;
	public GameObject startmessage;
	public GameObject restartingame;
	public GameObject stagename;
	public GameObject startcountdownobj;
	public bool win;

	public int track;
	public AudioSource checkpointsound;
	public bool stagecomplete;
	public int stage;
	public bool stagefinished;
	public Text record;

	/// <summary>
	/// Read from "secs" (default 4); on stages 13 and up the countdown first waits secs - 3
	/// seconds, which is 1 s at the default.
	/// </summary>
	public int secs;

	public int lap1;
	public int lap2;
	public int lap3;
	/// <summary>
	/// Raised with lapcomplete at the finish line and cleared once Update has counted the lap, so
	/// the lap counts once even though the trigger fires every step the vehicle stays inside.
	/// </summary>
	public bool workout;
	public bool updatefastest;

	public int levelnumber;
	public int levelnumbercompleted;
	public Text doublerewardtxt;
	public int doublevalue;

	public int advertskip;
	public int money;

	public int skilllevel;


	void Start () {

		skilllevel = PlayerPrefs.GetInt ("SkillLevel", 0);
		money = PlayerPrefs.GetInt ("Money", 0);
		advertskip = PlayerPrefs.GetInt ("advertskip", 0);
		levelnumber = PlayerPrefs.GetInt ("LevelNumber", 1);
		levelnumbercompleted = PlayerPrefs.GetInt ("LevelCompleted", 0);
		secs = PlayerPrefs.GetInt("secs", 4);	
		stage = PlayerPrefs.GetInt("stage", 1);
		mode = PlayerPrefs.GetInt("mode", 0);
		stagename = GameObject.Find ("Canvas/StageName");
		StartCoroutine(startrace());
		StartCoroutine (loadstagename());
		//starttimer
		startTime = 0f;
		fullTime = 0f;
		lastFLTime = 0f;
		lapCount = 1;
		// Doubled reward for a first clear, e.g. level 5 gives 5 * 300 * 2 = 3000.
		doublevalue = (levelnumber * 300) * 2;

		bestTimeString = "00:00:000";


		if (stage == 1) {
			// Records are loaded only above level 19; stage picks the stageNtime key, and a
			// missing key reads as 99999999 ms, so any real lap beats it.
			if (levelnumber > 19 ) {			
			
				besttime = PlayerPrefs.GetInt ("stage1time", 99999999);
				// Millisecond split: 83456 ms gives 83456 / 60000 % 60 = 1 min, 83456 / 1000 % 60
				// = 23 s, 83456 / 100 % 10 = 4, shown as "1:23.4".
				var mins = besttime / 60000 % 60;
				var seconds = besttime / 1000 % 60;
				var tenths = besttime / 100 % 10;
				fastest.text = "Record " + string.Format ("{0:0}:{1:00}.{2:0}", mins, seconds, tenths);
			}
		}
		if (stage == 2) {			
			if (levelnumber > 19 ) {			
			
				besttime = PlayerPrefs.GetInt ("stage2time", 99999999);
				var mins = besttime / 60000 % 60;
				var seconds = besttime / 1000 % 60;
				var tenths = besttime / 100 % 10;
				fastest.text = "Record " + string.Format ("{0:0}:{1:00}.{2:0}", mins, seconds, tenths);
			
			}
		}
		if (stage == 3) {			
			if (levelnumber > 19 ) {			
			
				besttime = PlayerPrefs.GetInt ("stage3time", 99999999);
				var mins = besttime / 60000 % 60;
				var seconds = besttime / 1000 % 60;
				var tenths = besttime / 100 % 10;
				fastest.text = "Record " + string.Format ("{0:0}:{1:00}.{2:0}", mins, seconds, tenths);
			
			}

		}
		if (stage == 4) {			
			if (levelnumber > 19 ) {			
			
				besttime = PlayerPrefs.GetInt ("stage4time", 99999999);
				var mins = besttime / 60000 % 60;
				var seconds = besttime / 1000 % 60;
				var tenths = besttime / 100 % 10;
				fastest.text = "Record " + string.Format ("{0:0}:{1:00}.{2:0}", mins, seconds, tenths);
			
			}
		}
		if (stage == 5) {			
			if (levelnumber > 19 ) {			
			
				besttime = PlayerPrefs.GetInt ("stage5time", 99999999);
				var mins = besttime / 60000 % 60;
				var seconds = besttime / 1000 % 60;
				var tenths = besttime / 100 % 10;
				fastest.text = "Record " + string.Format ("{0:0}:{1:00}.{2:0}", mins, seconds, tenths);
			
			}
		}
		if (stage == 6) {
			if (levelnumber > 19 ) {			
			
				besttime = PlayerPrefs.GetInt ("stage6time", 99999999);
				var mins = besttime / 60000 % 60;
				var seconds = besttime / 1000 % 60;
				var tenths = besttime / 100 % 10;
				fastest.text = "Record " + string.Format ("{0:0}:{1:00}.{2:0}", mins, seconds, tenths);
			
			}
		}
		if (stage == 7) {
			if (levelnumber > 19 ) {			
			
				besttime = PlayerPrefs.GetInt ("stage7time", 99999999);
				var mins = besttime / 60000 % 60;
				var seconds = besttime / 1000 % 60;
				var tenths = besttime / 100 % 10;
				fastest.text = "Record " + string.Format ("{0:0}:{1:00}.{2:0}", mins, seconds, tenths);
			
			}
		}
		if (stage == 8) {			
			if (levelnumber > 19 ) {			
			
				besttime = PlayerPrefs.GetInt ("stage8time", 99999999);
				var mins = besttime / 60000 % 60;
				var seconds = besttime / 1000 % 60;
				var tenths = besttime / 100 % 10;
				fastest.text = "Record " + string.Format ("{0:0}:{1:00}.{2:0}", mins, seconds, tenths);
			
			}
		}
		if (stage == 9) {
			if (levelnumber > 19 ) {			
			
				besttime = PlayerPrefs.GetInt ("stage9time", 99999999);
				var mins = besttime / 60000 % 60;
				var seconds = besttime / 1000 % 60;
				var tenths = besttime / 100 % 10;
				fastest.text = "Record " + string.Format ("{0:0}:{1:00}.{2:0}", mins, seconds, tenths);
			
			}
		}
		if (stage == 10) {
			if (levelnumber > 19 ) {			
			
				besttime = PlayerPrefs.GetInt ("stage10time", 99999999);
				var mins = besttime / 60000 % 60;
				var seconds = besttime / 1000 % 60;
				var tenths = besttime / 100 % 10;
				fastest.text = "Record " + string.Format ("{0:0}:{1:00}.{2:0}", mins, seconds, tenths);
			
			}
		}

	}

	IEnumerator loadstagename(){

		yield return new WaitForSeconds(3);

	}

	//start race coroutine
	IEnumerator startrace () {



		// Stages below 13 skip the "Wait" message and go straight to the count.
		if (stage < 13) {
			
			yield return new WaitForSeconds (0);

		}
			
		if (stage >= 13) {
			

			startcountdown.fontSize = 96;
			startcountdown.text = "Wait";
			yield return new WaitForSeconds (secs - 3);
			startcountdown.fontSize = 247;
		}

		// The CarController engine's cardead flag stays true through the count and is cleared half
		// a second after GO.
		GetComponent<CarController>().engine.cardead = true;
		startcountdown.text = "3";
		checkpointsound.Play();
		yield return new WaitForSeconds(1);

		startcountdown.text = "2";
		checkpointsound.Play();
		yield return new WaitForSeconds(1);

		startcountdown.text = "1";
		checkpointsound.Play();
		yield return new WaitForSeconds(1);

		checkpointsound.Play();
		startcountdown.text = "GO";
		// Setting timertt at GO starts the millisecond accumulation in Update, half a second
		// before the car is released.
		timertt = true;
		yield return new WaitForSeconds(0.5f);

		GetComponent<CarController>().engine.cardead = false;



		yield return new WaitForSeconds(0.5f);
			startcountdown.text = string.Empty;
			startcountdownobj.SetActive (false);

	}


	/// <summary>
	/// Hides startmessage, then waits 2 seconds.
	/// </summary>
	IEnumerator finishrace () {
		
		startmessage.SetActive (false);
		yield return new WaitForSeconds (2);
	}

	void Update () {

		if (updatefastest) {
			// Skill levels 1 and 2 show a rank name instead of a time; updatefastest is cleared
			// only in the skill-3 branch.
			if (skilllevel == 1) {
				fastest.text = "Rookie";
			}

			if (skilllevel == 2) {
				fastest.text = "Semi-Pro";
			}

			if (besttime == 0 && skilllevel == 3) {
				fastest.text = "Fastest 0:00.0";
			}
			if (skilllevel == 3) {
				// The first lap becomes the best time when no record was loaded (0) or it beats the
				// record that Start loaded; later laps replace it only when they are faster.
				if (lapsdone == 1 && (besttime == 0 || lap1 < besttime)) {
					besttime = lap1;
				}
				if (lapsdone == 2 && lap2 < besttime) {
					besttime = lap2;
				}
				if (lapsdone == 3 && lap3 < besttime) {
					besttime = lap3;
				}

				var mins = besttime / 60000 % 60;
				var seconds = besttime / 1000 % 60;
				var tenths = besttime / 100 % 10;
				fastest.text = "Fastest " + string.Format ("{0:0}:{1:00}.{2:0}", mins, seconds, tenths);
				updatefastest = false;

			}
		}
		// A lap is counted only when lapcomplete, workout and all three sector flags are set
		// together, which only the finish-line trigger arranges.
		if (lapcomplete) {
			if (workout){
				if(sector1){
					if (sector2) {
						if (sector3) {
							lapsdone++;
							if(lapsdone == 1){
								// The lap time is copied before totalTimett is zeroed below, e.g.
								// a 62345 ms first lap becomes lap1 = 62345.
								lap1=totalTimett;
							}
							if(lapsdone == 2){
								lap2=totalTimett;
							}
							if(lapsdone == 3){
								lap3=totalTimett;
							}
							totalTimett = 0;
							totalTimems = 0;
							workout = false;
							sector1 = false;
							sector2 = false;
							sector3 = false;
							updatefastest = true;
						}
					}
				}
			}
		}



		if (stagefinished) {
		//Get reward double
			if (checkednum) {
				// A first clear (levelnumber not below levelnumbercompleted) pays 300 per level
				// and unlocks the next level; a replay pays 150 per level. For example, a first
				// clear of level 5 saves $1500 and offers $3000.
				if (levelnumber >= levelnumbercompleted) {
					doublerewardtxt.text = ("Double your reward from $" + levelnumber * 300 + " to $" + (levelnumber * 300) * 2);
					PlayerPrefs.SetInt ("Money", money + (levelnumber * 300));
					PlayerPrefs.SetInt ("LevelCompleted", levelnumber + 1);
					PlayerPrefs.SetInt ("JustCompleted", 1);
					checkednum = false;
				}
			}
			// The first branch clears checkednum, so this replay branch cannot pay on the same
			// finish.
			if (checkednum) {
				if (levelnumber < levelnumbercompleted) {
					doublerewardtxt.text = ("Double your reward from $" + levelnumber * 150 + " to $" + (levelnumber * 150) * 2);
					PlayerPrefs.SetInt ("Money", money + (levelnumber * 150));
					checkednum = false;
				}
			}



		//get track times




			if (levelnumber == 21) {
				// Levels 21 to 30 save to stage1time through stage10time whenever the current
				// totalTimett is below besttime; these checks run every frame while stagefinished
				// stays set.
				if (totalTimett < besttime) {
					PlayerPrefs.SetInt ("stage1time", totalTimett);
				}
			}
			if (levelnumber == 22) {
				if (totalTimett < besttime) {
					PlayerPrefs.SetInt ("stage2time", totalTimett);
				}
			}

			if (levelnumber == 23) {
				if (totalTimett < besttime) {
					PlayerPrefs.SetInt ("stage3time", totalTimett);
				}
			}

			if (levelnumber == 24) {
				if (totalTimett < besttime) {
					PlayerPrefs.SetInt ("stage4time", totalTimett);
				}
			}
			if (levelnumber == 25) {
				if (totalTimett < besttime) {
					PlayerPrefs.SetInt ("stage5time", totalTimett);
				}
			}
			if (levelnumber == 26) {
				if (totalTimett < besttime) {
					PlayerPrefs.SetInt ("stage6time", totalTimett);
				}
			}
			if (levelnumber == 27) {
				if (totalTimett < besttime) {
					PlayerPrefs.SetInt ("stage7time", totalTimett);
				}
			}
			if (levelnumber == 28) {
				if (totalTimett < besttime) {
					PlayerPrefs.SetInt ("stage8time", totalTimett);
				}
			}
			if (levelnumber == 29) {
				if (totalTimett < besttime) {
					PlayerPrefs.SetInt ("stage9time", totalTimett);
				}
			}
			if (levelnumber == 30) {
				if (totalTimett < besttime) {
					PlayerPrefs.SetInt ("stage10time", totalTimett);
				}
			}
		}


		// Eight seconds after the level loads, raceStarted lets the sector and finish triggers
		// count and lets fullTime start growing.
		if (Time.timeSinceLevelLoad > 8) {
			raceStarted = true;
		}

		if (timertt == true) {
			// The frames' milliseconds are summed with their fractions, and the total is shown in
			// whole milliseconds.
			totalTimems += Time.deltaTime * 1000;
			totalTimett = Mathf.FloorToInt (totalTimems);
			var mins = totalTimett / 60000 % 60;
			var seconds = totalTimett / 1000 % 60;
			var tenths = totalTimett / 100 % 10;
			totaltime.text = string.Format ("{0:0}:{1:00}.{2:0}", mins, seconds, tenths);
		}

		//get track times
		if (gettime == true) {
			if (stage1 == true) {
				// Shows the stored lap time in seconds with three decimals, e.g. 55.2 reads
				// "55.200".
				record.text = PlayerPrefs.GetFloat ("FastestLap").ToString ("F3");
			}

			if (stage2 == true) {
				record.text = PlayerPrefs.GetFloat ("FastestLap2").ToString ("F3");
			}
			if (stage3 == true) {
				record.text = PlayerPrefs.GetFloat ("FastestLap3").ToString ("F3");
			}
			if (stage4 == true) {
				record.text = PlayerPrefs.GetFloat ("FastestLap4").ToString ("F3");
			}
			if (stage5 == true) {
				record.text = PlayerPrefs.GetFloat ("FastestLap5").ToString ("F3");
			}
			if (stage6 == true) {
				record.text = PlayerPrefs.GetFloat ("FastestLap6").ToString ("F3");
			}
			// Cleared so the record label is read from PlayerPrefs once per request.
			gettime = false;
		}

		//start timer
		if (!raceStarted) {
			// Until the race starts, startTime follows Time.time, so fullTime stays 0 and
			// afterwards counts seconds from the start.
			startTime = Time.time;			
		}
		fullTime = Time.time - startTime;
		if (stagecomplete) {
			
			if (stage1) {
				// Each flagged stage writes its own stageN key as 1 on completion.
				PlayerPrefs.SetInt ("stage1", 1);
			}

			if (stage2) {
				PlayerPrefs.SetInt ("stage2", 1);
			}
			if (stage3) {
				PlayerPrefs.SetInt ("stage3", 1);
			}
			if (stage4) {
				PlayerPrefs.SetInt ("stage4", 1);
			}
			if (stage5) {
				PlayerPrefs.SetInt ("stage5", 1);
			}
			if (stage6) {
				PlayerPrefs.SetInt ("stage6", 1);
			}

			// Raising gettime refreshes the record label on the next frame, after any new fastest
			// lap below has been saved.
			gettime = true;
			checkpoint = false;
			lapcomplete = true;
			float flt = PlayerPrefs.GetFloat ("FastestLap");
			// Lap length in seconds since the previous completion, e.g. fullTime 95.2 with
			// lastFLTime 40.0 gives 55.2.
			float currentLapTime = fullTime - lastFLTime;
			lastlap = currentLapTime;
			// Formats the stored FastestLap seconds as MM:SS:mmm, e.g. 83.456 gives "01:23:456".
			lastLapTimeString = string.Format ("{0:00}:{1:00}:{2:000}", (int)flt / 60, (int)flt % 60, (int)(flt * 1000) % 1000);

			// if this lap time beats the saved fastest lap (none saved reads as 99999 s) then update
			// player prefs
			if (PlayerPrefs.GetFloat ("FastestLap", 99999) > lastlap && stage1) {				
				// Each block saves the lap only for the stage whose flag is set, and only when it
				// beats that stage's stored value.
				PlayerPrefs.SetFloat ("FastestLap", (fullTime - lastFLTime));
				fastest.color = Color.green;
				bestTime = lastlap;
				//write in best time string
				//MM:SS:m
				bestTimeString = string.Format ("{0:00}:{1:00}:{2:000}", (int)bestTime / 60, (int)bestTime % 60, (int)(bestTime * 1000) % 1000);
			}
			if (PlayerPrefs.GetFloat ("FastestLap2", 99999) > lastlap && stage2) {				
				PlayerPrefs.SetFloat ("FastestLap2", (fullTime - lastFLTime));
				fastest.color = Color.green;
				bestTime = lastlap;
				//write in best time string
				//MM:SS:m
				bestTimeString = string.Format ("{0:00}:{1:00}:{2:000}", (int)bestTime / 60, (int)bestTime % 60, (int)(bestTime * 1000) % 1000);
			}

			if (PlayerPrefs.GetFloat ("FastestLap3", 99999) > lastlap && stage3) {				
				PlayerPrefs.SetFloat ("FastestLap3", (fullTime - lastFLTime));
				fastest.color = Color.green;
				bestTime = lastlap;
				//write in best time string
				//MM:SS:m
				bestTimeString = string.Format ("{0:00}:{1:00}:{2:000}", (int)bestTime / 60, (int)bestTime % 60, (int)(bestTime * 1000) % 1000);
			}
			if (PlayerPrefs.GetFloat ("FastestLap4", 99999) > lastlap && stage4) {				
				PlayerPrefs.SetFloat ("FastestLap4", (fullTime - lastFLTime));
				fastest.color = Color.green;
				bestTime = lastlap;
				//write in best time string
				//MM:SS:m
				bestTimeString = string.Format ("{0:00}:{1:00}:{2:000}", (int)bestTime / 60, (int)bestTime % 60, (int)(bestTime * 1000) % 1000);
			}
			if (PlayerPrefs.GetFloat ("FastestLap5", 99999) > lastlap && stage5) {				
				PlayerPrefs.SetFloat ("FastestLap5", (fullTime - lastFLTime));
				fastest.color = Color.green;
				bestTime = lastlap;
				//write in best time string
				//MM:SS:m
				bestTimeString = string.Format ("{0:00}:{1:00}:{2:000}", (int)bestTime / 60, (int)bestTime % 60, (int)(bestTime * 1000) % 1000);
			}
			if (PlayerPrefs.GetFloat ("FastestLap6", 99999) > lastlap && stage6) {			
				PlayerPrefs.SetFloat ("FastestLap6", (fullTime - lastFLTime));
				fastest.color = Color.green;
				bestTime = lastlap;
				//write in best time string
				//MM:SS:m
				bestTimeString = string.Format ("{0:00}:{1:00}:{2:000}", (int)bestTime / 60, (int)bestTime % 60, (int)(bestTime * 1000) % 1000);
			}
			// The next lap is measured from this moment.
			lastFLTime = fullTime;

			//check if race is finished and set win or loss
			if (mode == 99) {
				win = false;

				StartCoroutine(finishrace ());
			}

			if (mode == 999) {
				win = true;
				StartCoroutine(finishrace ());
			}
			// Cleared so that the finish is timed and saved once, not again on every later frame.
			stagecomplete = false;
		}

	}

	void OnTriggerStay(Collider other) {

		// Runs on every physics step while overlapping a trigger. Sector2 is only set after
		// sector1, and sector3 only after sector2, so the sectors must be crossed in order.
		if (other.GetComponent<Collider>().tag == "Sector1" && raceStarted) {
			sector1 = true;	
		}
		if (other.GetComponent<Collider>().tag == "Sector2" && raceStarted) {
			checkpoint = true;
			if (sector1){
				sector2 = true;
			}
		}
		if (other.GetComponent<Collider>().tag == "Sector3" && raceStarted) {
			
			if (sector2) {
				sector3 = true;
			}
		}
		// Unlike the sector and finish tags, Checkpoint does not wait for raceStarted.
		if (other.GetComponent<Collider>().tag == "Checkpoint") {
			checkpoint = true;
		}
		if (other.GetComponent<Collider>().tag == "finishline" && raceStarted) {
			if(sector1){
				if (sector2) {
					if (sector3) {
						lapcomplete = true;
						workout = true;
					}
				}
			}
		}


	}

	/// <summary>
	/// Spends one stored advert skip and pays the doubled reward. Because money still holds the
	/// value read in Start, this overwrites the single reward saved at the finish instead of adding
	/// to it. For a first clear of level 5 the total credit is $3000, not $4500.
	/// </summary>
	public void DoubleSkipAdvert(){
		if (advertskip > 0) {
			PlayerPrefs.SetInt ("advertskip", advertskip - 1);
			// Stores advertcounter as 1 for whatever reads that key.
			PlayerPrefs.SetInt ("advertcounter",1);
			if (levelnumber >= levelnumbercompleted) {
				PlayerPrefs.SetInt ("Money", money + ((levelnumber * 300) * 2));
				Application.LoadLevel("MainMenu");
			}
			if (levelnumber < levelnumbercompleted) {
				PlayerPrefs.SetInt ("Money", money + ((levelnumber * 150) * 2));
				Application.LoadLevel("MainMenu");
			}
		}

		// Only the PlayerPrefs copy of advertskip is decremented above, so this message depends on
		// the count read in Start.
		if (advertskip < 1) {
			doublerewardtxt.text = "SORRY YOU DONT HAVE ANY ADVERT SKIPS LEFT, More can be purchased.";
			doublerewardtxt.color = Color.red;
		}
	}

	public void DoubleWatchAdvert(){
		// If no advert is ready, nothing is paid and the scene stays loaded; otherwise the payout
		// matches DoubleSkipAdvert.
		if (Advertisement.IsReady ()) {
			Advertisement.Show ();
			PlayerPrefs.SetInt ("advertcounter",1);

		
			if (levelnumber >= levelnumbercompleted) {
				PlayerPrefs.SetInt ("Money", money + ((levelnumber * 300) * 2));
				Application.LoadLevel("MainMenu");
			}
			if (levelnumber < levelnumbercompleted) {
				PlayerPrefs.SetInt ("Money", money + ((levelnumber * 150) * 2));
				Application.LoadLevel("MainMenu");
			}
		}

	}

	/// <summary>
	/// Leaves the single reward already saved when the stage finished.
	/// </summary>
	public void NoThanks(){
		Application.LoadLevel("MainMenu");
	}
}
