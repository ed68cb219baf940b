/*
 * Aims an arrow at the current target in the loop Sector1, Sector2, Sector3, finish line, and back
 * to Sector1. It moves on when this object stays in the trigger tagged for the active step. When
 * the saved "stage" preference is 11, the arrow aims at the matching "movehere" transforms
 * instead.
 */
using UnityEngine;

public class ArrowRaceMode : MonoBehaviour
{
	public Transform arrow;
	public Transform Sector1, Sector2, Sector3,fline;
	public Transform Sector1movehere, Sector2movehere, Sector3movehere, flinemovehere;
	public bool sec1,sec2,sec3,finishline;
	public int stage;
	public bool stage11;


	void Start(){
		// The default is 1 when the key is absent, and only the value 11 changes how the arrow
		// aims.
		stage = PlayerPrefs.GetInt ("stage", 1);
		if (stage == 11) {
						stage11 = true;
			}
	}
	void LateUpdate ()
	{
		if (sec1) {
			arrow.transform.rotation = Quaternion.LookRotation (Sector1.position - transform.position);
			// On stage 11 this overwrites the rotation set just above in the same frame.
			if (stage11){
				arrow.transform.rotation = Quaternion.LookRotation (Sector1movehere.position - transform.position);
			}
		}

		if (sec2) {
			arrow.transform.rotation = Quaternion.LookRotation (Sector2.position - transform.position);
			if (stage11){
				arrow.transform.rotation = Quaternion.LookRotation (Sector2movehere.position - transform.position);
			}
		}

		if (sec3) {
			arrow.transform.rotation = Quaternion.LookRotation (Sector3.position - transform.position);
			if (stage11){
				arrow.transform.rotation = Quaternion.LookRotation (Sector3movehere.position - transform.position);
			}
		}
		if (finishline) {
			arrow.transform.rotation = Quaternion.LookRotation (fline.position - transform.position);
			if (stage11){
				arrow.transform.rotation = Quaternion.LookRotation (flinemovehere.position - transform.position);
			}
		}
	
	}

	void OnTriggerStay(Collider other){
		if (other.GetComponent<Collider> ().tag == "Sector1" && sec1){
			sec1=false;
			sec2=true;
		}
		if (other.GetComponent<Collider> ().tag == "Sector2" && sec2){
			sec2=false;
			sec3=true;
		}
		if (other.GetComponent<Collider> ().tag == "Sector3" && sec3){
			sec3=false;
			finishline=true;
		}
		// The tag compare is exact, so this trigger must be tagged in lowercase, unlike the
		// capitalized sector tags.
		if (other.GetComponent<Collider> ().tag == "finishline" && finishline){
			finishline=false;
			sec1=true;
		}
	
	}

}
