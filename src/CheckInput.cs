/*
 * Stores a button's pressed state, which two public methods set for other code to poll.
 */
using UnityEngine;
using UnityEngine.Advertisements;
public class CheckInput : MonoBehaviour
{
    public bool isButtonPressed;

    public void ButtonPressed()
    {
        isButtonPressed = true;
    }

    public void ButtonNotPressed()
    {
        isButtonPressed = false;
    }

    		
    
}
