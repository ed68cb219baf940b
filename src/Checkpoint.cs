using UnityEngine;

public class Checkpoint : MonoBehaviour
{
	public System.Action CheckpointActivated;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Runs for any collider entering the trigger; does nothing if nothing is subscribed.
	/// </summary>
	void OnTriggerEnter()
	{
		Debug.Log ("Activate");
		if (CheckpointActivated != null)
			CheckpointActivated ();
	}
}
