/*
 * Displays the saved quality and the frame rate averaged since startup, and sets the camera's far
 * clip distance from that rate.
 */
using UnityEngine;
using UnityEngine.UI;

public class FPSdrawdistance : MonoBehaviour {
    public Camera drawdistance;
    public float avgFrameRate;
    public Text distance;
    public Text detail;

    public int number;

	// Use this for initialization
	void Start () {
        number = PlayerPrefs.GetInt("Quality");
        detail.text = number.ToString("F0");

    }
	
	// Update is called once per frame
	void Update () {
        avgFrameRate = Time.frameCount / Time.time;
        distance.text = avgFrameRate.ToString("F0");

        // At 30 fps this gives 900; below 23, 20 fps gives 250; from 23 to 25 nothing changes.
        if (avgFrameRate > 25 )
        drawdistance.farClipPlane = (avgFrameRate * 10) * 3;

        if (avgFrameRate < 23)
            drawdistance.farClipPlane = (avgFrameRate * 10) * 1.25f;

    }
}
