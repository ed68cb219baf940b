/*
 * Alternates a blue and a red light object on a fixed-step cycle and swaps the renderer's shared
 * material to match, using a counter that wraps every 22 physics steps.
 */
using UnityEngine;

public class FlashPoliceLights : MonoBehaviour
{
    public Material[] materials;
    public int livery;
    public Renderer rend;
    public int flash;
    public GameObject redlight;
    public GameObject bluelight;

    void Start()
    {
        rend = GetComponent<Renderer>();
    }

    void FixedUpdate()
    {
        // Steps 1 to 9 show blue, step 10 changes nothing, and steps 11 to 22 show red.
        flash++;
        if (flash < 10)
        {
            bluelight.SetActive(true);
            redlight.SetActive(false);
            livery = 0;
            rend.enabled = true;
            
            if (materials.Length == 0)
                {
                    return;
                }
                int index = livery;
                // Modulo keeps the index in range, so with one material both phases use it.
                index %= materials.Length;
                rend.sharedMaterial = materials[index];
        }
        if (flash > 10)
        {
            redlight.SetActive(true);
            bluelight.SetActive(false);
            livery = 1;
            rend.enabled = true;
            
             if (materials.Length == 0)
                {
                    return;
                }
                int index = livery;
                index %= materials.Length;
                rend.sharedMaterial = materials[index];
            
        }
        // The reset restarts the cycle in the blue phase.
        if (flash > 21)
        {
            flash = 0;
        }
    }
}
