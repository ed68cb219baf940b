using UnityEngine;

/// <summary>
/// On every car. While engine.cardead is true the car's wheels get no motor torque. For the chase,
/// reporting stays true until the player's truck first hits this car, and catched counts those hits
/// while timeleft is true.
/// </summary>
public class CarController : MonoBehaviour {

	public Engine engine = new Engine();
	public bool reporting = true;
	public bool timeleft = true;
	public int catched;

	[System.Serializable]
	public class Engine {
		public bool cardead;
	}

	/// <summary>
	/// Runs after the driving script's FixedUpdate on the same car, so whatever torque it set is
	/// cut.
	/// </summary>
	void FixedUpdate () {
		if (engine.cardead) {
			foreach (WheelCollider wheel in GetComponentsInChildren<WheelCollider>()) {
				wheel.motorTorque = 0;
			}
		}
	}

	void OnCollisionEnter (Collision other) {
		if (other.gameObject.tag == "player1") {
			reporting = false;
			if (timeleft) {
				catched++;
			}
		}
	}
}
