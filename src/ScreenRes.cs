/*
 * Sets both cameras' field of view from the saved fov, then picks a full-screen resolution from
 * the display's aspect ratio and the saved Resolution key. Afterwards it may reload the active
 * scene, depending on the saved Loaded key. Start runs as a coroutine so the resolution change
 * waits for the end of the first frame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ScreenRes : MonoBehaviour
{

    public float width;
    public float height;
    public float ratio;
    public Text screensize;
    public bool widescreen;
    public float fov;
    public Camera gamecam1;
    public Camera gamecam2;
    public bool stockcar2;

    IEnumerator Start()
    {
        //Field of view
         if(stockcar2 == false){
            // Uses the fov key, or 60 when unset, and gives both cameras the same value; when
            // stockcar2 is true neither camera is touched.
            fov = PlayerPrefs.GetFloat("fov", 60);
            gamecam1.fieldOfView = fov;
            gamecam2.fieldOfView = fov;
         }
             
        width = Screen.currentResolution.width;
        height = Screen.currentResolution.height;

        ratio = width / height;
        // Above 1.7 counts as widescreen: 1920/1080 gives about 1.78 and qualifies, while 16:10
        // (1.6) and 4:3 (1.33) do not.
        if (ratio > 1.7f)
        {
            widescreen = true;
        }
        else
        {
            widescreen = false;
        }

        yield return new WaitForEndOfFrame();
        
        // A saved Resolution of 0, the default, gives 1280x720 on widescreen. Non-widescreen
        // always sets 1120x832 first, and a saved 506, 720 or 1080 then overrides it. On
        // widescreen, any other nonzero value sets nothing.
        if (PlayerPrefs.GetInt("Resolution") == 0 && widescreen)
        {
            Screen.SetResolution(1280, 720, true);
        }
        if (!widescreen)
        {
            Screen.SetResolution(1120, 832, true);
        }

        if (PlayerPrefs.GetInt("Resolution") > 0)
        {
           
            if  (widescreen)
            {
                if (PlayerPrefs.GetInt("Resolution") == 506)
                {
                    Screen.SetResolution(848, 480, true);
                }
                if (PlayerPrefs.GetInt("Resolution") == 720)
                {
                    Screen.SetResolution(1280, 720, true);
                }
                if (PlayerPrefs.GetInt("Resolution") == 1080)
                {
                    Screen.SetResolution(1920, 1080, true);
                }
            }
            else
            {
                if (PlayerPrefs.GetInt("Resolution") == 506)
                {
                    Screen.SetResolution(800, 600, true);
                }
                if (PlayerPrefs.GetInt("Resolution") == 720)
                {
                    Screen.SetResolution(1120, 832, true);
                }
                if (PlayerPrefs.GetInt("Resolution") == 1080)
                {
                    Screen.SetResolution(2048, 1536, true);
                }
            }
        }

        if (PlayerPrefs.GetInt("Loaded") != 3)
        {
            // LoadScene takes effect on the next frame, so the key below is still written. With
            // Loaded 0 the scene reloads and 3 is stored; the reloaded Start sees 3 and stores 7,
            // and the Start after that sees 7 and reloads again.
            SceneManager.LoadScene(SceneManager.GetActiveScene().name);

            PlayerPrefs.SetInt("Loaded", 3);
        }
        else
        {
            PlayerPrefs.SetInt("Loaded", 7);
        }


    }
}
