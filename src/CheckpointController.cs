/*
 * Runs a timed gate sequence. Reaching the current gate in CheckpointsList makes the next one the
 * arrow's target, increments count and refills the countdown. Update drains the clock from three
 * seconds after start, stalls the truck while time is negative and plays warning music below ten
 * seconds. Reaching the skill-scaled gate total marks the player's timer finished and saves
 * progress once. Running out of time lets endgame show the game-over menus.
 */
using UnityEngine;
using System.Collections;

using UnityEngine.UI;

public class CheckpointController : MonoBehaviour {

	public Checkpoint[] CheckpointsList;
	public LookAtTargetController Arrow;
	private Checkpoint CurrentCheckpoint;
	private int CheckpointId;
    public int  count;
	public AudioSource checkpoint;
	public AudioSource countdownmusic;
	public bool music;
	public GameObject playerobj;
	public GameObject gameover;
	public GameObject welldone;
	public GameObject mainmenu;
	public GameObject restart;
	public float checkpointtime;
	public float time;
	public bool resettime;
	public bool timeup;
	public int numberofcheckpoints;
	public Text countdowntxt;
	public Text checkpointnumbertxt;
	public bool startclock;
	public int stage;
	public int stagecomplete;
	public bool notfinished ;
	public int skilllevel ;
	public bool send = true;

	void Start()
	{
		// Skill level 1 keeps a third of the gates and level 2 keeps half, using integer division,
		// so 9 gates become 3 or 4. Any other level keeps all of them.
		skilllevel = PlayerPrefs.GetInt ("SkillLevel");
		if (skilllevel ==1)
		{ numberofcheckpoints = numberofcheckpoints/3;
		}
		if (skilllevel ==2)
		{ numberofcheckpoints =  numberofcheckpoints/2;
		}

	stage = PlayerPrefs.GetInt ("stage", 1);
	stagecomplete = PlayerPrefs.GetInt ("stagecomplete", 0);
		StartCoroutine(startclockprocedure());
		checkpointnumbertxt.text = ("Gate "+count.ToString("F0")+ " of " +numberofcheckpoints.ToString("0"));
		resettime = true;
		if (CheckpointsList.Length == 0)
			return;

		for (int i = 0; i < CheckpointsList.Length; ++i)
			CheckpointsList [i].gameObject.SetActive (true);

		CheckpointId = 0;
		SetCurrentCheckpoint(CheckpointsList[CheckpointId]);
	}

	IEnumerator startclockprocedure()
	{
		yield return new WaitForSeconds(3);
		startclock = true;
	}

	IEnumerator endgame()
	{
		yield return new WaitForSeconds(3);
		// music is false only once the under-ten music has started, and success clears
		// notfinished, so finishing during the three-second wait suppresses the game-over menus.
		if (!music && notfinished)
		{
			gameover.SetActive(true);
		playerobj.GetComponent<Rigidbody> ().drag = 11;
			mainmenu.SetActive(true);
			restart.SetActive(true);
		}
	}
	
	/// <summary>
	/// Moves the delegate subscription from the previous gate to the new one, so only the current
	/// gate's trigger counts; otherwise re-entering an earlier gate would advance count.
	/// </summary>
	void SetCurrentCheckpoint(Checkpoint checkpoint)
	{
		if (CurrentCheckpoint != null)
		{
			CurrentCheckpoint.gameObject.SetActive(true);
			CurrentCheckpoint.CheckpointActivated -= CheckpointActivated;
		}
		
		CurrentCheckpoint = checkpoint;
		CurrentCheckpoint.CheckpointActivated += CheckpointActivated;
		Arrow.Target = CurrentCheckpoint.transform;
		CurrentCheckpoint.gameObject.SetActive(true);
	}
	
	void CheckpointActivated()
	{	resettime = true;
		checkpoint.Play ();
		CheckpointId++;
        count++;
			checkpointnumbertxt.text = ("Gate "+count.ToString("F0")+ " of " +numberofcheckpoints.ToString("0"));
		// Past the last gate there is nothing left to subscribe to, so the arrow is hidden and the
		// method stops.
		if (CheckpointId >= CheckpointsList.Length)
		{
			CurrentCheckpoint.gameObject.SetActive(true);
			CurrentCheckpoint.CheckpointActivated -= CheckpointActivated;
			Arrow.gameObject.SetActive(false);
			return;
		}

		SetCurrentCheckpoint(CheckpointsList[CheckpointId]);
	}
		
	
	void Update()
	{
		if (resettime && count < numberofcheckpoints) 
		{
			time = checkpointtime;
			resettime = false;
		}

		if (startclock && count < numberofcheckpoints) 
		{
			time -= Time.deltaTime;
			countdowntxt.text = time.ToString("F0");
			
			
			//stop time from going negative
			if (time < -0.5f)
			{
				time = 0;
				countdowntxt.text = ("0");
				StartCoroutine(endgame());
			}
		}

		// send makes this block run once. Saved progress is only raised: stage 3 over a saved 2
		// writes 3, while replaying stage 1 leaves 3.
		if (count == numberofcheckpoints && send) 
		{
			playerobj.GetComponent<TimerMonsterTruck> ().stagefinished = true;
			playerobj.GetComponent<TimerMonsterTruck> ().timertt = false;
			playerobj.GetComponent<TimerMonsterTruck> ().stagecomplete = true;
			notfinished = false;
			welldone.SetActive (true);
			if (stage > stagecomplete) {
				PlayerPrefs.SetInt ("stagecomplete", stage);
			}
			playerobj.GetComponent<CarController> ().engine.cardead = true;
			playerobj.GetComponent<Rigidbody> ().drag++;
			send = false;
		}

		if (time < 0) {
		timeup = true;
		}
	
		if (timeup) {
		playerobj.GetComponent<AudioSource> ().Stop ();
		playerobj.GetComponent<CarController> ().engine.cardead = true ;
		}
		// A gate reached after time ran out refills the clock, which clears timeup and restarts
		// the engine sound and motion.
		if (timeup && time >0) {
			playerobj.GetComponent<AudioSource> ().Play ();
			playerobj.GetComponent<CarController> ().engine.cardead = false;
			timeup = false;
		}

		if (time < 10 && music) {
			countdownmusic.GetComponent<AudioSource> ().Play();
			music = false;
		}
		if (time > 10)
		{
			music = true;
			countdownmusic.GetComponent<AudioSource>().Stop();
		}
}
}
