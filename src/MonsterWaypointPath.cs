/*
 * Moves a Target transform around a loop of waypoints for something that follows it. The
 * checkpoint field is the shared state: OnTriggerStay advances it when this object touches the
 * next checkpoint trigger in sequence, and Update copies the matching waypoint's position onto
 * Target every frame.
 */
using UnityEngine;

public class MonsterWaypointPath : MonoBehaviour
{
	public Transform Target;
	public Transform waypoint1;
	public Transform waypoint2;
	public Transform waypoint3;
	public Transform waypoint4;
	public Transform waypoint5;
	public Transform waypoint6;
	public Transform waypoint7;
	public Transform waypoint8;
	
	/// <summary>
	/// Runs from 1 to 7. Start resets it to 1, and Checkpoint7 wraps it back to 1 so the loop
	/// repeats.
	/// </summary>
	public int checkpoint;

	// Use this for initialization
	void Start ()
	{
		checkpoint = 1;
	}
	
	// Update is called once per frame
	void Update ()
	{
		// A checkpoint outside 1 to 7 matches no branch, so Target stays where it was.
		if(checkpoint == 1){
			Target.transform.position = waypoint1.transform.position;
		}
		if(checkpoint == 2){
			Target.transform.position = waypoint2.transform.position;
		}
		if(checkpoint == 3){
			Target.transform.position = waypoint3.transform.position;
		}
		if(checkpoint == 4){
			Target.transform.position = waypoint4.transform.position;
		}
		if(checkpoint == 5){
			Target.transform.position = waypoint5.transform.position;
		}
		if(checkpoint == 6){
			Target.transform.position = waypoint6.transform.position;
		}
		if(checkpoint == 7){
			Target.transform.position = waypoint7.transform.position;
		}
	}
	
	void OnTriggerStay (Collider side)
    {
		if(side.GetComponent<Collider>().tag == "SteerWide" && Time.timeSinceLevelLoad >= 15){
		}
		// Each tag only advances the count from its own number, so a trigger reached out of order,
		// or touched again, changes nothing. For example, at checkpoint 3, touching Checkpoint5 is
		// ignored.
		if(side.GetComponent<Collider>().tag == "Checkpoint1" && checkpoint == 1){
			checkpoint = 2;
		}
		if(side.GetComponent<Collider>().tag == "Checkpoint2" && checkpoint == 2){
			checkpoint = 3;
		}
		if(side.GetComponent<Collider>().tag == "Checkpoint3" && checkpoint == 3){
			checkpoint = 4;
		}
		if(side.GetComponent<Collider>().tag == "Checkpoint4" && checkpoint == 4){
			checkpoint = 5;
		}
		if(side.GetComponent<Collider>().tag == "Checkpoint5" && checkpoint == 5){
			checkpoint = 6;
		}
		if(side.GetComponent<Collider>().tag == "Checkpoint6" && checkpoint == 6){
			checkpoint = 7;
		}
		if(side.GetComponent<Collider>().tag == "Checkpoint7" && checkpoint == 7){
			checkpoint = 1;
		}
	}
}
