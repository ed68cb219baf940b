using UnityEngine;

public class RandomSpawn : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

        // Pushes up and forward along the object's own axes, reassigned every frame.
        GetComponent<ConstantForce>().relativeForce = new Vector3(0, 5, 5);
	}
}
