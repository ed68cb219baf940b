/*
 * Every five seconds, Checker calls Network.TestConnection and sets check1 true unless it throws,
 * then restarts itself. Update shows the internet or nointernet object to match.
 */
using UnityEngine;
using System.Collections;

public class CheckInternet : MonoBehaviour {

	public bool check1;

	public GameObject internet;

	public GameObject nointernet;

	


	


	// Use this for initialization
	void Start () {
	StartCoroutine("Checker",0);
	}
	
	IEnumerator Checker()
	{
	yield return new WaitForSeconds(5);
	try
	{
	Network.TestConnection();
	check1=true;
	}
	catch(System.Exception)
	{
	check1=false;
	}
	StartCoroutine("Checker",0);
	
	}
	
	// Update is called once per frame
	void Update () {
	
	
	if (check1==true)
	{
	internet.SetActive(true);
	nointernet.SetActive(false);
	}
	
	if (check1==false)
	{
	nointernet.SetActive(true);
	internet.SetActive(false);
	
	}
	
	}
}
