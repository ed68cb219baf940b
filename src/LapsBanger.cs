/*
 * Keeps lap counts for up to twelve cars on a single trigger. Each car has two sector flags, a
 * finish flag and a lap counter. OnTriggerStay adds a lap while that car's tagged collider is
 * inside and both its sectors are set, and it clears its sectors once its finish flag is true.
 * This class only ever clears sector flags, so they become true only through outside writes. Slots
 * 5 and 6 use the player1 and player2 tags, and the rest use car tags with their own numbers.
 */
using UnityEngine;

public class LapsBanger : MonoBehaviour {
	//player finishline
	public bool car1finishline = false;
	public bool car2finishline = false;
	public bool car3finishline = false;
	public bool car4finishline = false;
	public bool car5finishline = false;
	public bool car6finishline = false;
	public bool car7finishline = false;
	public bool car8finishline = false;
	public bool car9finishline = false;
	public bool car10finishline = false;
	public bool car11finishline = false;
	public bool car12finishline = false;
	
	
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
	public bool car7sector1 = false;
	public bool car7sector2 = false;
	public bool car8sector1 = false;
	public bool car8sector2 = false;
	public bool car9sector1 = false;
	public bool car9sector2 = false;
	public bool car10sector1 = false;
	public bool car10sector2 = false;
	public bool car11sector1 = false;
	public bool car11sector2 = false;
	public bool car12sector1 = false;
	public bool car12sector2 = false;
	
	//player lap
	
	public int car1lap = 0;
	public int car2lap = 0;
	public int car3lap = 0;
	public int car4lap = 0;
	public int car5lap = 0;
	public int car6lap = 0;
	public int car7lap = 0;
	public int car8lap = 0;
	public int car9lap = 0;
	public int car10lap = 0;
	public int car11lap = 0;
	public int car12lap = 0;
	
	
	public bool car1 = false;
	public bool car2 = false;
	public bool car3 = false;
	public bool car4 = false;
	public bool car5 = false;
	public bool car6 = false;
	public bool car7 = false;
	public bool car8 = false;
	public bool car9 = false;
	public bool car10 = false;
	public bool car11 = false;
	public bool car12 = false;
	public int player1pos = 1;
	public int player2pos = 1;
	
	// Use this for initialization
	void Start () {
	}
	
	/// <summary>
	/// Named in lowercase, so Unity never calls it as its per-frame Update; it runs only when
	/// called directly.
	/// </summary>
	public void update () {
		
	}
	
	
	
	void OnTriggerStay (Collider other){
		//player 1 name
		if (other.gameObject.tag == "player1"){
			
			// The player1 object marks slot 5 as taken while it stays inside, and this flag is
			// never cleared here.
			car5 = true;
		}
		
		//		car1 lap
		if (other.gameObject.tag == "car1"){
			// Trace for car1: with both sectors set, one stay call sets the finish flag and adds a
			// lap, taking lap 0 to 1. The check below then clears both sectors in the same call.
			if (car1sector1 && car1sector2 ){
				car1finishline = true;
				car1lap = car1lap + 1;
			}
		}	
		
		// This check runs for any collider, so once car1finishline is true, car1's sectors are
		// cleared on each later call, even when the call comes from other cars.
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
			// Slot 5 counts laps for the player1-tagged object, not for a car5 tag.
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
			// Slot 6 likewise belongs to the player2 tag.
			if (car6sector1 && car6sector2 ){
				car6finishline = true;
				car6lap = car6lap + 1;
			}
		}		
		if (car6finishline == true){
			car6sector1 = false;
			car6sector2 = false;
		}
		
		//		car7 lap
		if (other.gameObject.tag == "car7"){
			// Slots 7 to 12 repeat the same pattern with their own tags and flags, each
			// independent of the others.
			if (car7sector1 && car7sector2 ){
				car7finishline = true;
				car7lap = car7lap + 1;
			}
		}		
		if (car7finishline == true){
			car7sector1 = false;
			car7sector2 = false;
		}
		
		
		//		car8 lap
		if (other.gameObject.tag == "car8"){
			if (car8sector1 && car8sector2 ){
				car8finishline = true;
				car8lap = car8lap + 1;
			}
		}		
		if (car8finishline == true){
			car8sector1 = false;
			car8sector2 = false;
		}
		
		
		
		//		car9 lap
		if (other.gameObject.tag == "car9"){
			if (car9sector1 && car9sector2 ){
				car9finishline = true;
				car9lap = car9lap + 1;
			}
		}		
		if (car9finishline == true){
			car9sector1 = false;
			car9sector2 = false;
		}
		
		//		car10 lap
		if (other.gameObject.tag == "car10"){
			if (car10sector1 && car10sector2 ){
				car10finishline = true;
				car10lap = car10lap + 1;
			}
		}		
		if (car10finishline == true){
			car10sector1 = false;
			car10sector2 = false;
		}
		
		//		car11 lap
		if (other.gameObject.tag == "car11"){
			if (car11sector1 && car11sector2 ){
				car11finishline = true;
				car11lap = car11lap + 1;
			}
		}		
		if (car11finishline == true){
			car11sector1 = false;
			car11sector2 = false;
		}
		
		//		car12 lap
		if (other.gameObject.tag == "car12"){
			if (car12sector1 && car12sector2 ){
				car12finishline = true;
				car12lap = car12lap + 1;
			}
		}		
		// No finish flag is reset in this class, so each car's finish flag stays true after its
		// first counted lap.
		if (car12finishline == true){
			car12sector1 = false;
			car12sector2 = false;
		}
	}
}
