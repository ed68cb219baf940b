using UnityEngine;

/// <summary>
/// Reads a finger drag across the screen: pressed, then released far enough sideways (more across
/// than up or down) gives Left or Right for that frame, None on every other frame.
/// </summary>
public class SwipeManager : MonoBehaviour {

	public static Swipe swipeDirection;
	const float minSwipeLength = 100f;
	Vector3 pressPosition;

	void Update () {
		swipeDirection = Swipe.None;
		if (Input.GetMouseButtonDown (0)) {
			pressPosition = Input.mousePosition;
		}
		if (Input.GetMouseButtonUp (0)) {
			Vector3 drag = Input.mousePosition - pressPosition;
			if (Mathf.Abs (drag.x) > minSwipeLength && Mathf.Abs (drag.x) > Mathf.Abs (drag.y)) {
				swipeDirection = drag.x < 0 ? Swipe.Left : Swipe.Right;
			}
		}
	}
}

public enum Swipe { None, Left, Right }
