/*
 * On start, shifts this object left by an offset saved in PlayerPrefs, choosing the key from
 * whichever flags are set.
 */
using UnityEngine;

public class MoveUIbutton : MonoBehaviour
{
	public int move;
	public bool drivers;
	public bool points;
	public bool position;
	
	// Use this for initialization
	void Start ()
	{
		// The flags are independent, so with several set the offsets add up. For example, movename
		// 5 and movepoints 3 lower x by 8, and move keeps the last value read.
		if(drivers == true){
			move = PlayerPrefs.GetInt("movename", 0);
			Vector3 v3 = this.gameObject.transform.position;
			v3.x -= move;
			this.gameObject.transform.position = v3;
		}
		if(points == true){
			move = PlayerPrefs.GetInt("movepoints", 0);
			Vector3 v3 = this.gameObject.transform.position;
			v3.x -= move;
			this.gameObject.transform.position = v3;
		}
		if(position == true){
			move = PlayerPrefs.GetInt("moveposition", 0);
			Vector3 v3 = this.gameObject.transform.position;
			v3.x -= move;
			this.gameObject.transform.position = v3;
		}
	}
}
