/*
 * Relocates the route's seven waypoints and three section arrows to alternate positions when the
 * saved stage is 11. On any other stage they stay in place, with waypoint5 enlarged.
 */
using UnityEngine;

public class IfShortClimb : MonoBehaviour {

	public Transform waypoint1;
	public Transform waypoint2;
	public Transform waypoint3;
	public Transform waypoint4;
	public Transform waypoint5;
	public Transform waypoint6;
	public Transform waypoint7;
public Transform way1;
	public Transform way2;
	public Transform way3;
	public Transform way4;
	public Transform way5;
	public Transform way6;
	public Transform way7;
	public Transform   arrowsec1;
	public  Transform   arrowsec2;
	public Transform   arrowsec3;
	public Transform sec1;
	public Transform sec2;
	public Transform sec3;
	public int stage; 

	// Use this for initialization
	void Start () {
		//increase waypoint5 scale
		waypoint5.gameObject.transform.localScale += new Vector3(11,11,11);
		// Defaults to stage 1 when unset, which skips the relocation.
		stage = PlayerPrefs.GetInt ("stage", 1);
		if (stage == 11) {
		
			//waypoint 1
			waypoint1.transform.position = way1.transform.position;
			waypoint2.transform.position = way2.transform.position;
			waypoint3.transform.position = way3.transform.position;
			waypoint4.transform.position = way4.transform.position;
			waypoint5.transform.position = way5.transform.position;
				//waypoint5 scale back to normal
			waypoint5.gameObject.transform.localScale -= new Vector3(11,11,11);
			waypoint6.transform.position = way6.transform.position;
			waypoint7.transform.position = way7.transform.position;
			arrowsec1.transform.position = sec1.transform.position;
			arrowsec2.transform.position = sec2.transform.position;
			arrowsec3.transform.position = sec3.transform.position;
		}
	}
	// Update is called once per frame
	void Update () {
	
	}
}
