using UnityEngine;

public class CloseInstructions : MonoBehaviour {

public GameObject instructions;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	 /// <summary>
	 /// Destroys the instructions object rather than hiding it, so it cannot be shown again in this
	 /// scene.
	 /// </summary>
	 public void DestroyGameObject()
	{
	UnityEngine.Object.Destroy(instructions);
	}
}
