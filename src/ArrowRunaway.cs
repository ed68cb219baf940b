/*
 * Runs a timed chase. Each frame it measures the distance from this object to the enemy, points
 * the arrow at the enemy and shows that distance. Near the enemy a 45-second countdown runs. At
 * zero the game ends: the player's engine is marked dead, the catch count is read from the enemy's
 * CarController and saved as a record for the current skill level if it is higher. The duke flag
 * switches the labels to bare numbers.
 */
using UnityEngine;
using UnityEngine.UI;

public class ArrowRunaway : MonoBehaviour
{
	public Text distancetxt;
	public Text record;
	public int arrests;
	public int recordarrests;
	public LookAtTargetController Arrow;
	public bool reporting = true;
	public Transform enemy;
	public float distance,time;
	public Text countdowntxt;
	public GameObject policelights;
	public bool reached;
	public GameObject gameover;
	public GameObject player;
	public GameObject enemyobj;
	public GameObject mainmenu,restart;
	public bool started;
	public bool resettime;
	public bool dontstart;
	public GameObject music;
	public bool playmusic;
	public bool gameended;
	public Text gameovermessage;
	public bool duke;
	public int skilllevel;

	void Start(){
		// The skill level picks the record key: 1 reads "arrestsrookie", 2 "arrestssemipro", 3
		// "arrests". Any other value leaves the record at 0.
		skilllevel = PlayerPrefs.GetInt ("SkillLevel", 1);
		if (skilllevel == 1) {
			recordarrests = PlayerPrefs.GetInt ("arrestsrookie");
		}
		if (skilllevel == 2) {
			recordarrests = PlayerPrefs.GetInt ("arrestssemipro");
		}
		if (skilllevel == 3) {
			recordarrests = PlayerPrefs.GetInt ("arrests");
		}
		if (!duke) {
			record.text = "Record " + recordarrests;
		}
		if (duke) {
			record.text = string.Empty + recordarrests;
		}
		
	}

	void Update(){
		// Once the enemy reports false, this is never read again, so reporting latches false.
		if (reporting) {
					reporting = enemyobj.GetComponent<CarController> ().reporting;
			}
		if (playmusic){
			music.SetActive(true);
		}
		else{
			music.SetActive(false);
		}
		distance = Vector3.Distance(transform.position, enemy.transform.position);
		Arrow.Target = enemy.transform;
		// TEXT SETTINGS
		if (!duke) {
			distancetxt.text = ("Dist. " + distance.ToString ("F0"));
		}
		if (duke) {
			distancetxt.text = string.Empty + distance.ToString ("F0");
		}
		
		// && binds tighter than ||, so this reads as distance < 200 || (started && dontstart), and
		// once started the countdown keeps running beyond 200.
		if (distance < 200 || started && dontstart) {
						time -= Time.deltaTime;
						countdowntxt.text =time.ToString ("F0");
						playmusic = true;
					
						// After an overshoot below -0.5, time is pinned back to 0, so the display
						// shows "0" and not a negative count.
						if (time < -0.5f) {
							time=0;
							countdowntxt.text ="0";
						}

						// This block runs on every frame while time <= 0, so the end-of-game steps
						// and any record save repeat each frame.
						if (time <= 0) {
							gameended = true;
							gameover.gameObject.SetActive (true);
							enemyobj.GetComponent<CarController> ().timeleft = false;					
							player.GetComponent<CarController> ().engine.cardead = true;
							arrests = enemyobj.gameObject.GetComponent<CarController> ().catched;
							mainmenu.SetActive(true);
							restart.SetActive(true);
							gameovermessage.text = ("You arrested " + arrests.ToString ("F0") + " better luck next time");
							// At most one of these three branches matches, because skilllevel
							// holds a single value.
							if (arrests>recordarrests && skilllevel == 3){
							PlayerPrefs.SetInt ("arrests", arrests);
							gameovermessage.text = ("You set a new personnel record on Pro of " + arrests.ToString ("F0"));
							}
							if (arrests>recordarrests && skilllevel == 2){
							PlayerPrefs.SetInt ("arrestssemipro", arrests);
							gameovermessage.text = ("You set a new personnel record on Semi Pro of " + arrests.ToString ("F0"));
							}
							if (arrests>recordarrests && skilllevel == 1){
							PlayerPrefs.SetInt ("arrestsrookie", arrests);
							gameovermessage.text = ("You set a new personnel record on Rookie of " + arrests.ToString ("F0"));
							}
						}
						if (time > 0) {
							gameover.gameObject.SetActive (false);		
						}
				}
		if (distance < 200 && dontstart) {
			reached = true;
			started = true;
		}
		// The timer goes back to 45 and the music stops whenever reporting is true, or whenever
		// the game has not ended and either resettime is set or dontstart is false. With dontstart
		// false, the timer is reset on every frame.
		if ((resettime && !gameended || !dontstart && !gameended || reporting)) {
			playmusic=false;
			time=45;
			resettime=false;
		}
		// At exactly 200 the lights turn on, because only a distance greater than 200 switches
		// them off.
		if (distance > 200) {
					policelights.SetActive (false);
						} else {
					policelights.SetActive (true);
				}
	}
}
