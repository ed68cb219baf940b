using UnityEngine;
using UnityEngine.UI;

public class FramerateSetter : MonoBehaviour {

    public int fps;
    // Use this for initialization
    void Start () {

        // This is an application-wide setting, so it stays in force across scene loads.
        Application.targetFrameRate = fps;

    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
