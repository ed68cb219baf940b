/*
 * When the saved Quality is above zero, waits one second, then destroys every object tagged blobs.
 * With Quality zero or unset, nothing is removed.
 */
using UnityEngine;
using System.Collections;

public class ChecksDetailsAndRemovesBlobsShadows : MonoBehaviour {
	public GameObject[] shadows;
    public bool tester;
   
	// Use this for initialization
	IEnumerator Start () {
     
     if (PlayerPrefs.GetInt("Quality")>0)
     {
   
 
 
 tester=true;
 

	yield return new WaitForSeconds(1);
	        shadows= GameObject.FindGameObjectsWithTag("blobs");
	
		if (tester==true)
		{
		foreach (GameObject shadow in shadows)
		{
		Destroy(shadow);
		
		}
		}
	
	}
	}
	
	}
