/*
 * Eases the camera toward the target's position and heading each physics step, ignoring the
 * target's pitch and roll.
 */
using UnityEngine;

public class FollowTargetCamera : MonoBehaviour {

	public Transform Target;
	public float PositionFolowForce = 5f;
	public float RotationFolowForce = 5f;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void FixedUpdate () 
	{
		Vector3 targetForward = Vector3.forward;
		Vector3 targetStableForward = Target.rotation * Vector3.forward;
		// Zeroing y keeps only the heading; if the target points straight up or down the flat
		// vector is zero and world forward is used instead.
		targetStableForward.y = 0;
		
		if (targetStableForward.magnitude > 0)
			targetForward = targetStableForward / targetStableForward.magnitude;
		
		transform.position = Vector3.Lerp(transform.position, Target.position, PositionFolowForce * Time.deltaTime);
		transform.rotation = Quaternion.Slerp(transform.rotation, Quaternion.LookRotation(targetForward), RotationFolowForce * Time.deltaTime);
	}
}
