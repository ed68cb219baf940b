/*
 * Drives the menu camera rig: LateUpdate turns this object toward a target and snaps the camera to
 * a fixed point, choosing between two look targets, a close-up of the selected truck, or the
 * default view. The arrow buttons move trucknumber within 0–12 and save it under humantruck, which
 * Start reads back, so the choice persists between sessions. Picking mode also narrows the view
 * and swaps the visible panels; with every flag false the wide view returns unless dukes is set.
 */
using UnityEngine;
using UnityEngine.UI;

public class PickTruck : MonoBehaviour {

public Transform cowtruck;
public Transform mtrucktruck;
public Transform duke;
public Transform rebelholgate;
public Transform police;
public Transform trucking;
public Transform orrtruck;
public Transform banger;
public Transform taxi;
public Transform monsterbus;
public Transform van;
public Transform nascar;
public Transform rebeldicken;
public int trucknumber;
public Transform camera;
public Transform middle;
public Transform original;
public Transform startpos;
public Transform look1;
public Transform look2;
public bool looking1;
public bool looking2;
public bool picking;
public Camera maincam;
public Text truckname;
public GameObject options;
public GameObject leaderboard;
public GameObject carselect;
public bool dukes;


	// Use this for initialization
	void Start () {
	// Defaults to 0 when nothing is stored; a stored value outside 0–12 matches no branch below,
	// so in picking mode the name and rotation stay as they were.
	trucknumber = PlayerPrefs.GetInt("humantruck");
	
	}
	
	void LateUpdate () {
	if (looking1 == true) {
var rotation = Quaternion.LookRotation(look1.position - transform.position);
 // Slerp with Time.deltaTime eases the turn: at 60 fps each frame covers about 1/60 of the
 // remaining angle, so it slows near the target rather than snapping.
 transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * 1f);
	camera.transform.position = startpos.transform.position;
	}
	if (looking2 == true) {
	var rotation = Quaternion.LookRotation(look2.position - transform.position);
 transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * 1f);
	camera.transform.position = startpos.transform.position;
	}
	
	// Picking wins over the look modes by clearing both flags each frame; the 11° view and 75 far
	// plane frame one truck on its own.
	if (picking == true) {
	looking1 = false;
	looking2 = false;
	maincam.fieldOfView = 11f;
	maincam.farClipPlane =  75f;
			options.SetActive(false);
		leaderboard.SetActive(false);
		carselect.SetActive(true);
	// Each trucknumber from 0 to 12 pairs a display name with a target; the blocks differ only in
	// these two values, so a new truck needs a field, a block and a higher limit in rightarrow.
	if (trucknumber == 0) {
	truckname.text = "Cow Truck";
	var rotation = Quaternion.LookRotation(cowtruck.position - transform.position);
 transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * 1f);
	camera.transform.position = middle.transform.position;
	}
	if (trucknumber == 1) {
	truckname.text = "Monster Truck Truck";
	var rotation = Quaternion.LookRotation(mtrucktruck.position - transform.position);
 transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * 1f);
	camera.transform.position = middle.transform.position;
	}
	if (trucknumber == 2) {
	truckname.text = "Monster Duke";
	var rotation = Quaternion.LookRotation(duke.position - transform.position);
 transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * 1f);
	camera.transform.position = middle.transform.position;
	}
	if (trucknumber == 3) {
	truckname.text = "Holgate Truck";
	var rotation = Quaternion.LookRotation(rebelholgate.position - transform.position);
 transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * 1f);
	camera.transform.position = middle.transform.position;
	}
		if (trucknumber == 4) {
	truckname.text = "Monster Police";
	var rotation = Quaternion.LookRotation(police.position - transform.position);
 transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * 1f);
	camera.transform.position = middle.transform.position;
	}
	if (trucknumber == 5) {
	truckname.text = "Pickup Monster";
	var rotation = Quaternion.LookRotation(trucking.position - transform.position);
 transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * 1f);
	camera.transform.position = middle.transform.position;
	}
	if (trucknumber == 6) {
	truckname.text = "ORR2 Truck";
	var rotation = Quaternion.LookRotation(orrtruck.position - transform.position);
 transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * 1f);
	camera.transform.position = middle.transform.position;
	}
	if (trucknumber == 7) {
	truckname.text = "Banger Monster";
	var rotation = Quaternion.LookRotation(banger.position - transform.position);
 transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * 1f);
	camera.transform.position = middle.transform.position;
	}
	if (trucknumber == 8) {
	truckname.text = "Monster Taxi";
	var rotation = Quaternion.LookRotation(taxi.position - transform.position);
 transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * 1f);
	camera.transform.position = middle.transform.position;
	}	if (trucknumber == 9) {
	truckname.text = "School Monster Bus";
	var rotation = Quaternion.LookRotation(monsterbus.position - transform.position);
 transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * 1f);
	camera.transform.position = middle.transform.position;
	}	if (trucknumber == 10) {
	truckname.text = "Monster Van";
	var rotation = Quaternion.LookRotation(van.position - transform.position);
 transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * 1f);
	camera.transform.position = middle.transform.position;
	}	if (trucknumber == 11) {
	truckname.text = "Monster Speedway";
	var rotation = Quaternion.LookRotation(nascar.position - transform.position);
 transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * 1f);
	camera.transform.position = middle.transform.position;
	}
		// 12 is the top index, the same bound rightarrow checks.
		if (trucknumber == 12) {
	truckname.text = "Monster Dicken";
	var rotation = Quaternion.LookRotation(rebeldicken.position - transform.position);
 transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * 1f);
	camera.transform.position = middle.transform.position;
	}
	}
	
	// With dukes set and no mode active nothing here runs, so the camera keeps its last rotation,
	// view and panels.
	if (picking == false && looking1 == false && looking2 == false && dukes == false) {
	var rotation = Quaternion.LookRotation(original.position - transform.position);
 transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * 1f);
	camera.transform.position = startpos.transform.position;
	maincam.fieldOfView = 41f;
	maincam.farClipPlane =  1000f;
	options.SetActive(true);
	leaderboard.SetActive(true);
	carselect.SetActive(false);
	}
	}
	
	/// <summary>
	/// Enters picking even at the top end; only within range does it step and save, e.g. 12 stays
	/// 12. PlayerPrefs.Save writes at once so the choice survives a quit.
	/// </summary>
	public void rightarrow() {
	picking = true;
	if (trucknumber < 12) {
	trucknumber = trucknumber + 1;
	PlayerPrefs.SetInt("humantruck", trucknumber);
				PlayerPrefs.Save();
		
	}
	
	}
	/// <summary>
	/// Mirror of rightarrow with lower bound 0, e.g. 0 stays 0.
	/// </summary>
	public void leftarrow() {
	picking = true;
	if (trucknumber > 0) {
	trucknumber = trucknumber - 1;
	PlayerPrefs.SetInt("humantruck", trucknumber);
				PlayerPrefs.Save();
		
	}
	}
	/// <summary>
	/// Shows the current truck without changing the selection.
	/// </summary>
	public void selecting() {
	picking = true;
	
	}
}
