using UnityEngine;

public class LookAtTargetController : MonoBehaviour {

	//reference to target
	public Transform Target;
	//enable or disable smooth rotation
	public bool smooth = true;
	//rotation speed
	public float damping = 6.0f;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void LateUpdate () {

		// With no target, the rotation stays as it was.
		if (Target != null)
		{
			//is the script is set to smooth rotate?
			if (smooth)
			{
				// Look at and dampen the rotation
				Quaternion rotation = Quaternion.LookRotation(Target.position - transform.position);
				//smooth rotate towards target
				transform.rotation = Quaternion.Slerp(transform.rotation, rotation, Time.deltaTime * damping);
			}
			else
				transform.LookAt(Target);
		}
	}
}
