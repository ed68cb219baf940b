using UnityEngine;

public class DontDestroy : MonoBehaviour {

	// Use this for initialization
	void Awake () {
        // The whole object, with its children, is kept across scene loads.
        DontDestroyOnLoad(transform.gameObject);


	}
}
