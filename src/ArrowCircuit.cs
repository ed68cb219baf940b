/*
 * Points an arrow at whichever of ten checkpoints is active, and moves on to the next one when
 * this object sits in the trigger tagged for the active checkpoint. After the tenth it wraps back
 * to the first. The ten bools work as a one-hot state: OnTriggerStay clears one flag and sets the
 * next, and LateUpdate reads the flags to aim the arrow. Unless one flag starts true, the arrow
 * never turns.
 */
using UnityEngine;

public class ArrowCircuit : MonoBehaviour
{
	public Transform arrow;
	public Transform checkpoint1, checkpoint2, checkpoint3, checkpoint4, checkpoint5, checkpoint6, checkpoint7, checkpoint8, checkpoint9, checkpoint10;
	public bool check1, check2, check3, check4, check5, check6, check7, check8, check9, check10;
		
	void LateUpdate ()
	{
		// If more than one flag is true, later blocks overwrite the rotation, so the
		// highest-numbered active checkpoint wins.
		if (check1) {
			// The direction runs from this object's position, not the arrow's own, to the
			// checkpoint.
			arrow.transform.rotation = Quaternion.LookRotation (checkpoint1.position - transform.position);
		}
		if (check2) {
			arrow.transform.rotation = Quaternion.LookRotation (checkpoint2.position - transform.position);
		}
		if (check3) {
			arrow.transform.rotation = Quaternion.LookRotation (checkpoint3.position - transform.position);
		}
		if (check4) {
			arrow.transform.rotation = Quaternion.LookRotation (checkpoint4.position - transform.position);
		}
		if (check5) {
			arrow.transform.rotation = Quaternion.LookRotation (checkpoint5.position - transform.position);
		}
		if (check6) {
			arrow.transform.rotation = Quaternion.LookRotation (checkpoint6.position - transform.position);
		}
		if (check7) {
			arrow.transform.rotation = Quaternion.LookRotation (checkpoint7.position - transform.position);
		}
		if (check8) {
			arrow.transform.rotation = Quaternion.LookRotation (checkpoint8.position - transform.position);
		}
		if (check9) {
			arrow.transform.rotation = Quaternion.LookRotation (checkpoint9.position - transform.position);
		}
		if (check10) {
			arrow.transform.rotation = Quaternion.LookRotation (checkpoint10.position - transform.position);
		}
	
	}

	/// <summary>
	/// OnTriggerStay fires on every physics step while the colliders overlap, but each test also
	/// needs its own flag to be true, so a checkpoint advances the state only once per visit.
	/// </summary>
	void OnTriggerStay(Collider other){
		if (other.GetComponent<Collider> ().tag == "Checkpoint1" &&  check1){
			check1=false;
			check2=true;
		}
		if (other.GetComponent<Collider> ().tag == "Checkpoint2" &&  check2){
			check2=false;
			check3=true;
		}
		if (other.GetComponent<Collider> ().tag == "Checkpoint3" &&  check3){
			check3=false;
			check4=true;
		}
		if (other.GetComponent<Collider> ().tag == "Checkpoint4" &&  check4){
			check4=false;
			check5=true;
		}
		if (other.GetComponent<Collider> ().tag == "Checkpoint5" &&  check5){
			check5=false;
			check6=true;
		}
		if (other.GetComponent<Collider> ().tag == "Checkpoint6" &&  check6){
			check6=false;
			check7=true;
		}
		if (other.GetComponent<Collider> ().tag == "Checkpoint7" &&  check7){
			check7=false;
			check8=true;
		}
		if (other.GetComponent<Collider> ().tag == "Checkpoint8" &&  check8){
			check8=false;
			check9=true;
		}
		if (other.GetComponent<Collider> ().tag == "Checkpoint9" &&  check9){
			check9=false;
			check10=true;
		}
		// Setting check1 again closes the loop, so the sequence repeats lap after lap.
		if (other.GetComponent<Collider> ().tag == "Checkpoint10" &&  check10){
			check10=false;
			check1=true;
		}
	
	}

}
