/*
 * Applies the saved control type once at scene start; type 1 hides the left and right objects.
 */
using UnityEngine;
using UnityEngine.UI;

public class ControlType : MonoBehaviour {
    public GameObject left;
    public GameObject right;
    public Transform brake;
    public Transform tiltbrake;
    public int controltype;
    public bool hover = true;

    private void Start()
    {
        controltype = PlayerPrefs.GetInt("ControlType", 0);

        if (controltype == 1)
        {
            left.SetActive(false);
            right.SetActive(false);

            // Only the position is copied, so brake keeps its own rotation.
            if (hover == false)
            {
                brake.transform.position = tiltbrake.transform.position;
            }
        }
    }



}
