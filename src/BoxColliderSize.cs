/*
 * Sizes this object's BoxCollider from the saved "humantruck" choice. Awake caches the collider
 * and reads the number, and Start then applies a fixed size for that truck. The width is 2.08 in
 * every case. Numbers with no branch, such as 3, negatives or anything above 13, leave the
 * collider at its current size.
 */
using UnityEngine;

public class BoxColliderSize : MonoBehaviour
{
	private BoxCollider boxCol;
	public int trucknumber;
	void Awake(){
		// An absent key reads as 0, which selects the first size.
		trucknumber = PlayerPrefs.GetInt ("humantruck");
		boxCol = GetComponent<BoxCollider>();
	}

	void Start () 
	{
		if (trucknumber ==0) {
		boxCol.size = new Vector3(2.08f , 1.54f, 5.21f);
		}
		if (trucknumber ==1) {
		boxCol.size = new Vector3(2.08f , 1.39f, 5.23f);
		}
		if (trucknumber ==2) {
		boxCol.size = new Vector3(2.08f , 1.36f, 5.23f);
		}
		
		// No branch exists for 3, so truck 3 keeps the collider's current size.
		if (trucknumber ==4) {
		boxCol.size = new Vector3(2.08f , 1.52f, 4.97f);
		}
		if (trucknumber ==5) {
		boxCol.size = new Vector3(2.08f , 1.79f, 5.52f);
		}

		if (trucknumber ==6) {
		boxCol.size = new Vector3(2.08f , 1.32f, 5.35f);
		}
		if (trucknumber ==7) {
		boxCol.size = new Vector3(2.08f , 1.32f, 5.35f);
		}
		if (trucknumber ==8) {
		boxCol.size = new Vector3(2.08f , 1.3f, 5.34f);
		}
		if (trucknumber ==9) {
		boxCol.size = new Vector3(2.08f , 1.38f, 5.5f);
		}		
		
		if (trucknumber ==10) {
		boxCol.size = new Vector3(2.08f , 1.75f, 5.24f);
		}

		if (trucknumber ==11) {
		boxCol.size = new Vector3(2.08f , 1.79f, 5.52f);
		}

		if (trucknumber ==12) {
		boxCol.size = new Vector3(2.08f , 1.79f, 5.52f);
		}

		if (trucknumber ==13) {
		boxCol.size = new Vector3(2.08f , 1.52f, 4.97f);
		}
	
	}
}
