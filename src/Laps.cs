/*
 * Keeps lap counts for up to six cars on one trigger. Each car has two sector flags, a finish flag
 * and a lap counter. OnTriggerStay adds a lap while that car's tagged collider is inside and both
 * its sectors are set, and it clears the car's sectors once its finish flag is true. This class
 * only ever clears sector flags, so they become true only through outside writes. OnTriggerEnter
 * adds one to player1pos for each entry by car1 to car4 or player2.
 */
using UnityEngine;

public class Laps : MonoBehaviour {
	//player finishline
	public bool car1finishline = false;
	public bool car2finishline = false;
	public bool car3finishline = false;
	public bool car4finishline = false;
	public bool car5finishline = false;
	public bool car6finishline = false;
	
	//player sector
	public bool car1sector1 = false;
	public bool car1sector2 = false;
	public bool car2sector1 = false;
	public bool car2sector2 = false;
	public bool car3sector1 = false;
	public bool car3sector2 = false;
	public bool car4sector1 = false;
	public bool car4sector2 = false;
	public bool car5sector1 = false;
	public bool car5sector2 = false;
	public bool car6sector1 = false;
	public bool car6sector2 = false;
	
	//player lap
	
	public int car1lap = 0;
	public int car2lap = 0;
	public int car3lap = 0;
	public int car4lap = 0;
	public int car5lap = 0;
	public int car6lap = 0;

	
	public bool car1 = false;
	public bool car2 = false;
	public bool car3 = false;
	public bool car4 = false;
	public bool car5 = false;
	public bool car6 = false;

	public int player1pos = 1;
	public int player2pos = 1;

	// Use this for initialization
	void Start () {
	}
	
	/// <summary>
	/// Named in lowercase, so Unity never calls it as the per-frame Update; it runs only when
	/// called directly.
	/// </summary>
	public void update () {
		
	}

	

	void OnTriggerStay (Collider other){
		//player 1 name
		if (other.gameObject.tag == "player1"){
			
			car5 = true;
		}
		
//		car1 lap
		if (other.gameObject.tag == "car1"){
			if (car1sector1 && car1sector2 ){
				car1finishline = true;
				car1lap = car1lap + 1;
			}
		}

		// This check runs for any collider, not only car1. Once car1finishline is true, car1's
		// sectors are cleared on each later call.
		if (car1finishline == true){
			car1sector1 = false;
			car1sector2 = false;
		}

		//		car2 lap
		if (other.gameObject.tag == "car2"){
			if (car2sector1 && car2sector2 ){
				car2finishline = true;
				car2lap = car2lap + 1;
			}
		}		
		if (car2finishline == true){
			car2sector1 = false;
			car2sector2 = false;
		}
		
		//car3 lap
		if (other.gameObject.tag == "car3"){
			if (car3sector1 && car3sector2 ){
				car3finishline = true;
				car3lap = car3lap + 1;
			}
		}		
		if (car3finishline == true){
			car3sector1 = false;
			car3sector2 = false;
		}
		
		//		car4 lap
		if (other.gameObject.tag == "car4"){
			if (car4sector1 && car4sector2 ){
				car4finishline = true;
				car4lap = car4lap + 1;
			}
		}		
		if (car4finishline == true){
			car4sector1 = false;
			car4sector2 = false;
		}
		
		//		car5 lap
		if (other.gameObject.tag == "player1"){
			if (car5sector1 && car5sector2 ){
				car5finishline = true;
				car5lap = car5lap + 1;
			}
		}		
		if (car5finishline == true){
			car5sector1 = false;
			car5sector2 = false;
		}
		
		//		car6 lap
		if (other.gameObject.tag == "player2"){
			if (car6sector1 && car6sector2 ){
				car6finishline = true;
				car6lap = car6lap + 1;
			}
		}		
		if (car6finishline == true){
			car6sector1 = false;
			car6sector2 = false;
		}
	}
	void OnTriggerEnter (Collider other){
		
		// There is no matching decrement, so with two cars entering, player1pos goes from 1 to 3.
		if (other.gameObject.tag == "car1"){
			player1pos = player1pos + 1;
		}
		if (other.gameObject.tag == "car2"){
			player1pos = player1pos + 1;
		}
		if (other.gameObject.tag == "car3"){
			player1pos = player1pos + 1;
		}
		if (other.gameObject.tag == "car4"){
			player1pos = player1pos + 1;
		}
		if (other.gameObject.tag == "player2"){
			player1pos = player1pos + 1;
		}
	}
}
