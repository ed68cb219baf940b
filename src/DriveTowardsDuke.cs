using UnityEngine;

/// <summary>
/// Has no fields, and both Unity messages below do nothing.
/// </summary>
public class DriveTowardsDuke : MonoBehaviour {

    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
    }
}
