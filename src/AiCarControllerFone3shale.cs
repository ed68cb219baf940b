/*
 * Drives an AI race car by steering toward a target transform, braking with negative motor torque
 * inside tagged trigger zones, and backing out when stuck. Each frame, Update refreshes speed in
 * mph and runs NavigateTowardsWaypoint, which sets horizontalInput, verticalInput and some wheel
 * torques. Update also handles the stuck timer, the finish and the coasting state. FixedUpdate
 * then decides brake and panic, writes rear torque and steering from those inputs, and adds
 * downforce that scales with speed. Trigger and collision callbacks set brakeInput, FollowIn,
 * rollingstart, drag, carhealth and impact. The three reverse coroutines take control for a few
 * seconds. Most state lives in public fields shared by these callbacks, and whichever writes a
 * field last in a frame wins.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
[RequireComponent(typeof(Rigidbody))]
public class AiCarControllerFone3shale : MonoBehaviour
{
	[Header("Current Vehicle Wheel Colliders")]
	[Space(10)]
	public WheelCollider frontLeftWheel;
	public WheelCollider frontRightWheel;
	public WheelCollider rearLeftWheel;
	public WheelCollider rearRightWheel;


	[Header("Car Performance Settings")]
	[Space(10)]
	[Tooltip("Power of the Vehicle Engine")]
	public float engineTorque = 600f;
	/// <summary>
	/// Per-wheel values used as motor torque, multiplied by a negative or small verticalInput, when
	/// the brake flag is set; wheel brakeTorque is never assigned.
	/// </summary>
	public float frontleftbrake = 300f;
	public float frontrightbrake = 300f;
	public float rearleftbrake = 300f;
	public float rearrightbrake = 300f;
	[Tooltip("Input sensitivity for the sharpness of the steering")]
	public float steeringSensitivity = 20f;

	[Tooltip("Increase for longer suspension, vehicle will ride higher")]
	public float frontSuspHeight = 0.3f;
	public float rearSuspHeight = 0.3f;
	[Tooltip("Raise this value to tighten the suspension, Lower the value to loosen the suspension")]
	public float suspSpring = 35000f;
	[Tooltip("Raise this value to quicken the suspension response")]
	public float suspDamping = 1200f;
	public float suspTarget = 0.5f;

	public float frontForwardGrip = 2f;
	public float frontSideGrip = 1.5f;
	public float rearForwardGrip = 2f;
	public float rearSideGrip = 1.65f;
	public float rearSideGripTar = 1.65f;
	public float downForce = 3f;
	/// <summary>
	/// Speed in mph above which a Brake zone starts braking; OnTriggerExit restores it from recover
	/// after the coasting state zeroes it.
	/// </summary>
	public	float cornerspeed = 30f;
	private float savecornerspeed;
	public float recoveryspeed = 10f;
	public float rollingpower = 50f;
	float force;

	public float speed;
	public float push = 0f;
	public float carhealth = 0f;

	public float crash;

	public float pressure = 1f;

/// <summary>
/// Copy of cornerspeed taken in Start and written back on every trigger exit.
/// </summary>
float recover;


	public Text mphText;

	public float extradownforce = 4f;
	public float rotateright = 3000f;
	public float rotateleft = -3000f;

	 Rigidbody playerRigidbody;
	Transform thisTransform;

	public Transform centerOfMassTransform;

	public float verticalInput;
	public float horizontalInput;
public bool brakeInput = false;
public bool brake = false;
	public bool maxsteer1;
	public bool maxsteer2;
	public bool steeringright;
	public bool steeringleft;
/// <summary>
/// Base torque that Update copies into engineTorque every frame unless a rolling start or panic
/// applies; it is zeroed once finished so the car stays unpowered.
/// </summary>
public float originalpower;
	public bool rollingstart = false;
	public bool finished = false;


	[Space(10)]
	public Vector3 RelativeWaypointPosition;
	public Transform target;
	public bool Navigate = false;
public bool FollowIn = false;
	public GameObject tarmacwing;
	public GameObject shalewing;
	public bool shale = false;
	public int oppolockpower = 0;
	public bool Reverseie;
	public float steeramounttobackoff = 0.4f;
public float understeer;
 public bool panic = false;
/// <summary>
/// Throttle values chosen in NavigateTowardsWaypoint by impact, level time and carhealth, and used
/// as verticalInput when braking inside a FollowIn zone.
/// </summary>
public float push1 = 0f;
	public float push2 = 0f;
	public float push3 = 0f;
	public float impact;
	/// <summary>
	/// Compared with 1.75 s in Update to trigger a reversal; any inspector value is replaced by 0
	/// on the first frame the car moves at 3 mph or more or is not navigating.
	/// </summary>
	public float stucktime = 3f;


	public bool nz;
	public float angular;

public AudioSource bighitloon;
	public AudioClip[] bighitloonSounds;
	int whichCue;

	public int braketime;
	public int hitbraketime;
	/// <summary>
	/// Number of fixed steps braketime must exceed inside a Brake zone before braking begins;
	/// changeskill zones reroll it between good and bad.
	/// </summary>
	public int brakeskill;
	public int bad;
	public int good;
public bool test = false;
public int panicpower;
/// <summary>
/// Impact threshold that chooses between pushing and creeping when a tarmac car brakes in a
/// FollowIn zone.
/// </summary>
public int temper;
public bool hitcar;
public GameObject waiting;
	void Start ()
	{
		waiting = GameObject.Find("/Canvas/WaitingFor");
		bighitloon = GameObject.Find("/HumanCar/AIBigHitLoonAudio").GetComponent<AudioSource>();
		savecornerspeed = cornerspeed;
		recover = cornerspeed;
		thisTransform = transform;
		playerRigidbody = GetComponent<Rigidbody> ();
		// The centre of mass takes the helper's local position, which matches the car's space only
		// when the helper is a direct child; a missing helper just logs an error and Start carries
		// on.
		if (centerOfMassTransform != null) {
			playerRigidbody.centerOfMass = centerOfMassTransform.transform.localPosition;
		} else if (centerOfMassTransform == null) {
			Debug.LogError ("You need to find the Center Of Mass object and assign it to the CarController.cs script");
		}

		frontLeftWheel.suspensionDistance = frontSuspHeight;
		frontRightWheel.suspensionDistance = frontSuspHeight;

		rearLeftWheel.suspensionDistance = rearSuspHeight;
		rearRightWheel.suspensionDistance = rearSuspHeight;

		// One spring setup is copied into all four wheels, so front and rear share spring, damping
		// and target position.
		JointSpring jointSpring = new JointSpring ();
		jointSpring.damper = suspDamping;
		jointSpring.spring = suspSpring;
		jointSpring.targetPosition = suspTarget;

		frontLeftWheel.suspensionSpring = jointSpring;
		frontRightWheel.suspensionSpring = jointSpring;

		rearLeftWheel.suspensionSpring = jointSpring;
		rearRightWheel.suspensionSpring = jointSpring;

		WheelFrictionCurve frontForwardFriction = new WheelFrictionCurve ();
		WheelFrictionCurve frontSidewaysFriction = new WheelFrictionCurve ();
		WheelFrictionCurve rearForwardFriction = new WheelFrictionCurve ();
		WheelFrictionCurve rearSidewaysFriction = new WheelFrictionCurve ();


		// Front and rear curves have the same shape and differ only in the stiffness set below;
		// forward grip peaks at slip 0.4 and falls to half at 0.8.
		frontForwardFriction.extremumSlip = 0.4f;
		frontForwardFriction.extremumValue = 1f;
		frontForwardFriction.asymptoteSlip = 0.8f;
		frontForwardFriction.asymptoteValue = 0.5f;

		frontSidewaysFriction.extremumSlip = 0.2f;
		frontSidewaysFriction.extremumValue = 1f;
		frontSidewaysFriction.asymptoteSlip = 0.5f;
		frontSidewaysFriction.asymptoteValue = 0.75f;

		rearForwardFriction.extremumSlip = 0.4f;
		rearForwardFriction.extremumValue = 1f;
		rearForwardFriction.asymptoteSlip = 0.8f;
		rearForwardFriction.asymptoteValue = 0.5f;

		rearSidewaysFriction.extremumSlip = 0.2f;
		rearSidewaysFriction.extremumValue = 1f;
		rearSidewaysFriction.asymptoteSlip = 0.5f;
		rearSidewaysFriction.asymptoteValue = 0.75f;


		frontForwardFriction.stiffness = frontForwardGrip;
		frontSidewaysFriction.stiffness = frontSideGrip;
		rearForwardFriction.stiffness = rearForwardGrip;
		// Shale cars use rearSideGrip with angular drag 2.1, or the angular field when nz is set;
		// tarmac cars use rearSideGripTar and 2.5. Friction is set only here, so changing these
		// flags later does not alter the wheels.
		if (shale && nz == false) {
			rearSidewaysFriction.stiffness = rearSideGrip;
			GetComponent<Rigidbody> ().angularDrag = 2.1f;
		}
			if (shale && nz == true) {
				rearSidewaysFriction.stiffness = rearSideGrip;
				GetComponent<Rigidbody> ().angularDrag = angular;
			}

		if (!shale)
		{
			rearSidewaysFriction.stiffness = rearSideGripTar;
			GetComponent<Rigidbody> ().angularDrag = 2.5f;
		}
		frontLeftWheel.forwardFriction = frontForwardFriction;
		frontLeftWheel.sidewaysFriction = frontSidewaysFriction;

		frontRightWheel.forwardFriction = frontForwardFriction;
		frontRightWheel.sidewaysFriction = frontSidewaysFriction;

		rearLeftWheel.forwardFriction = rearForwardFriction;
		rearLeftWheel.sidewaysFriction = rearSidewaysFriction;
		
		rearRightWheel.forwardFriction = rearForwardFriction;
		rearRightWheel.sidewaysFriction = rearSidewaysFriction;
	}

    /// <summary>
    /// Reverses for 0.75 s on full left lock, then sets a gentle forward throttle for 0.55 s with
    /// navigation still off, then re-enables the waypoint follower. In that middle phase Navigate
    /// and Reverseie are both false, so Update's coasting block also applies its steering and
    /// throttle rules.
    /// </summary>
    IEnumerator ReverseLeft()
    {
		panic = false;
        Reverseie = true;
		engineTorque = originalpower;
        GetComponent<MonsterWaypointPath>().enabled = false;
        Navigate = false;

        // FixedUpdate multiplies this by engineTorque and 10, so with engineTorque 600 each rear
        // wheel gets -240000 Nm.
        verticalInput = -40;
        horizontalInput = -1.0f;

        yield return new WaitForSeconds(0.75f);
        Reverseie = false;
		verticalInput = 4;

        yield return new WaitForSeconds(0.55f);
        GetComponent<MonsterWaypointPath>().enabled = true;
        Navigate = true;
        yield return new WaitForSeconds(0.5f);
        // Starting the timer at -1 gives the car 2.75 s rather than 1.75 s below 3 mph before it
        // can reverse again.
        stucktime = -1;

    }
    /// <summary>
    /// Same sequence as ReverseLeft, but on full right lock.
    /// </summary>
    IEnumerator ReverseRight()
    {
		panic = false;
        Reverseie = true;
		engineTorque = originalpower;
        GetComponent<MonsterWaypointPath>().enabled = false;
        Navigate = false;

        verticalInput = -40;
        horizontalInput = 1.0f;

        yield return new WaitForSeconds(0.75f);
        Reverseie = false;
		verticalInput = 4;

        yield return new WaitForSeconds(0.55f);
        GetComponent<MonsterWaypointPath>().enabled = true;
        Navigate = true;
        yield return new WaitForSeconds(0.5f);
        stucktime = -1;

    }
    /// <summary>
    /// Same sequence, but reversing straight back for 2.75 s; used when the last steering was
    /// within ±0.2.
    /// </summary>
    IEnumerator ReverseCentre()
    {
	panic = false;
        Reverseie = true;
		engineTorque = originalpower;
        GetComponent<MonsterWaypointPath>().enabled = false;
        Navigate = false;

        verticalInput = -40;
        horizontalInput = 0.0f;

        yield return new WaitForSeconds(2.75f);
        Reverseie = false;
		verticalInput = 4;

        yield return new WaitForSeconds(0.55f);
        GetComponent<MonsterWaypointPath>().enabled = true;
        Navigate = true;
        yield return new WaitForSeconds(0.5f);
        stucktime = -1;

    }
    void Update()
    {
		// Latches true the first time the throttle reads exactly zero; nothing in this class
		// clears it.
		if (verticalInput == 0) {
			test = true;
		}
		if (Navigate)
        {
            // This call runs before speed is refreshed, so it sees last frame's speed; the second
            // Navigate check below runs it again with the new value.
            NavigateTowardsWaypoint();

        }

		// The stuck timer runs only while navigating, so it stays at 0 while a reversal runs.
		if (speed < 3 && Navigate)
		{
			stucktime += Time.deltaTime;
		} else
		{
			stucktime = 0.0f;
		}
		// maxsteer1 and maxsteer2 come from opposite signs of horizontalInput, so exactly one of
		// these three branches fires. A target on the right sets maxsteer1, which reverses on left
		// lock. Clearing Navigate resets the timer on the next frame, so each coroutine starts
		// once.
		if(stucktime > 1.75f && Time.timeSinceLevelLoad > 20 && maxsteer1 && !finished)
              {
                  //if stuck for too long then call the reverse method
				Navigate = false;
                  StartCoroutine(ReverseLeft());
              }
		if(stucktime > 1.75f && Time.timeSinceLevelLoad > 20 && maxsteer2 && !finished)
              {
                  //if stuck for too long then call the reverse method
				Navigate = false;
                  StartCoroutine(ReverseRight());
              }
			  if(stucktime > 1.75f && Time.timeSinceLevelLoad > 20 && !maxsteer1 && !maxsteer2 && !finished)
              {
				  Navigate = false;
                  StartCoroutine(ReverseCentre());
              }
	// These four checks reduce to: rollingpower during a rolling start, 400 when panicking,
	// otherwise originalpower. The value is rebuilt every frame, so other writes to engineTorque
	// last only until the next Update, except the coasting block further down, which runs later in
	// the frame.
	if(rollingstart == true)
	{
		engineTorque = rollingpower;
	}
	if(rollingstart == false)
	{
		engineTorque = originalpower;
	}
	if(panic == true && rollingstart == false)
	{
		engineTorque = 400;
	}
	if(panic == false && rollingstart == false)
	{
		engineTorque = originalpower;
	}
	// Zeroing originalpower keeps the rebuild above at 0 on later frames; this branch repeats each
	// frame until speed falls to 2 mph.
	if(finished == true && speed > 2)
	{
		GetComponent<Rigidbody>().drag = 0.6f;
		Navigate = false;
		steeringSensitivity = 1.00f;
         rearLeftWheel.motorTorque = engineTorque * 0;
         rearRightWheel.motorTorque = engineTorque * 0;
         engineTorque = 0;
			originalpower = 0;
         verticalInput = 0;
		waiting.SetActive(true);
	}
	if(speed < 2 && finished == true)
	{
		engineTorque = 0;
		originalpower = 0;
	}

        if (playerRigidbody != null)
        {
            // 10 m/s gives 22.37 mph; every threshold compared with speed in this class uses these
            // units.
            speed = playerRigidbody.velocity.magnitude * 2.237f; //change to 3.6f for KMPH
        }

        if (Navigate)
		{
			NavigateTowardsWaypoint();

            if (mphText != null)
            {
                mphText.text = speed.ToString("F0") + " MPH";
            }
        }
        // Coasting state, reached when navigation is off outside a reversal: after a finish, after
        // heavy damage, or between a reverse and re-enabled navigation. Zeroing cornerspeed drops
        // the braking threshold to zero until OnTriggerExit restores it.
        if (!Navigate && Reverseie == false)
        {
            GetComponent<MonsterWaypointPath>().enabled = false;
            horizontalInput = -0.25f;
			GetComponent<Rigidbody>().drag = 0.6f;

			cornerspeed = 0;
            // FixedUpdate turns engineTorque 50 and verticalInput -0.3 into -150 Nm at each rear
            // wheel. Between 1 and 5 mph the inputs are left unchanged.
            if (speed > 5)
            {
                engineTorque = 50;
                verticalInput = -0.3f;
                frontRightWheel.motorTorque = 0;
                frontLeftWheel.motorTorque = 0;
                rearRightWheel.motorTorque = 0;
                rearLeftWheel.motorTorque = 0;


            }
            if (speed < 1)
            {
                engineTorque = 0;
                verticalInput = 0;
                frontRightWheel.motorTorque = 0;
                frontLeftWheel.motorTorque = 0;
                rearRightWheel.motorTorque = 0;
                rearLeftWheel.motorTorque = 0;
            }
        }

    }


    void FixedUpdate ()
	{
		// This replaces the inspector value every step; at 50 mph it is 1.
		downForce = (speed / 50);

	if(brakeInput == true)
	{
		// At the default 0.02 s step, brakeskill 10 delays braking by 11 steps, about 0.22 s.
		braketime = braketime + 1;
	}
	if(speed < 20) { panic = false;}
	// This line sets panic outright: true during a rolling start or when horizontalInput reaches
	// ±0.9, false otherwise.
	if(rollingstart == false && horizontalInput > -0.9f && horizontalInput < 0.9f) { panic = false;}else{ panic = true;}
	if(shale && horizontalInput > 0.2)
	{
		GetComponent<Rigidbody>().AddTorque(transform.up * oppolockpower );
	}
	// Runs after NavigateTowardsWaypoint, so in hard left turns above 20 mph the understeer
	// throttle decides this step's rear torque.
	if(horizontalInput < -0.5 && FollowIn == false && speed > 20 && shale)
	{
		
		verticalInput = understeer;
	}

	

	if(brakeInput == false)
	{
		brake = false;
		braketime = 0;
	}

	// Braking latches: it stays on until speed drops below cornerspeed or the car leaves the zone,
	// and at exactly cornerspeed neither branch changes it.
	if(brakeInput == true && speed < cornerspeed)
	{
		brake = false;
	}
	if(brakeInput == true && speed > cornerspeed && braketime > brakeskill)
	{
	brake = true;
	}

	
		// Rear torque is rewritten every step, overriding NavigateTowardsWaypoint, while the front
		// wheels keep that method's values; for example 600 × 1.2 × 10 gives 7200 Nm.
		rearLeftWheel.motorTorque = engineTorque * verticalInput * 10;
		rearRightWheel.motorTorque = engineTorque * verticalInput * 10;

		// Angle in degrees: sensitivity 20 and input 0.5 give 10°.
		frontLeftWheel.steerAngle = steeringSensitivity * horizontalInput;
		frontRightWheel.steerAngle = steeringSensitivity * horizontalInput;

		ApplyDownForce ();
  
        }

	

	/// <summary>
	/// Pushes down at the car's origin with downForce × v²; at 50 mph (about 22.35 m/s, v² ≈ 500)
	/// with downForce 1 that is about 500 N.
	/// </summary>
	void ApplyDownForce ()
	{
		force = downForce * playerRigidbody.velocity.sqrMagnitude;
		playerRigidbody.AddForceAtPosition (force * -thisTransform.up, thisTransform.position);
	}

     void NavigateTowardsWaypoint()
    {
        // The target is flattened to the car's height before conversion, so slopes do not change
        // the steering; a target 5 m right and 5 m ahead gives 5 / 7.07 ≈ 0.71.
        RelativeWaypointPosition = transform.InverseTransformPoint(new Vector3(target.position.x, transform.position.y, target.position.z));

        // Get Horizontal Input in range -1 to 1 based on relative position of waypoint.
        horizontalInput = RelativeWaypointPosition.x / RelativeWaypointPosition.magnitude;
	if(Mathf.Abs(horizontalInput) > 1.9 && FollowIn == false && finished == false && Navigate == true)
	{
		verticalInput = 1;
	}
	if(speed < 15 && Reverseie == false && Navigate == true && finished == false)
	{
		verticalInput = 1;
	}
	// Before 240 s, push1 follows impacts under 2 and push2 follows impacts over 2; after 240 s it
	// is always push2, and carhealth over 1200 overrides both with push3. At exactly impact 2 or
	// exactly 240 s, push keeps its previous value.
	if(Time.timeSinceLevelLoad < 240 && impact < 2)
	{
		push = push1;
	}
	if(Time.timeSinceLevelLoad < 240 && impact > 2)
	{
		push = push2;
	}
	if(Time.timeSinceLevelLoad > 240)
	{
		push = push2;
	}
	if(carhealth > 1200)
	{
		push = push3;
	}
	// Past 1400 of accumulated hit speed at over 52 mph, the car leaves navigation and Update's
	// coasting block slows it.
	if(carhealth > 1400 && speed > 52 ||carhealth > 1400 && speed < -1)
	{
		Navigate = false;
	}
	if(speed < 15 && Navigate == true)
	{
		verticalInput = 1;
	}
	if(speed > 999)
	{
		verticalInput = 0;
	}
	// These flags pick the reverse direction in Update; outside FollowIn zones any turn past ±0.2
	// also sets throttle 1.2.
	if (horizontalInput > 0.2f && FollowIn == false)
        {
            maxsteer1 = true;
			verticalInput = 1.2f;
        }
        else
        {
            maxsteer1 = false;
        }
	if (horizontalInput < -0.2f && FollowIn == false)
        {
            maxsteer2 = true;
			verticalInput = 1.2f;
        }
        else
        {
            maxsteer2 = false;
        }
		// In shale mode this block always assigns verticalInput, so the throttle values set
		// earlier in this method do not survive it.
		if(shale)
		{
	if(brake == true)
		{
				
			if(FollowIn == false){verticalInput = -1;}
			if(FollowIn == true){verticalInput = push;}
			
			
			// With the default 300 and verticalInput -1, each wheel gets -300 Nm.
			frontRightWheel.motorTorque = frontrightbrake * verticalInput;
			frontLeftWheel.motorTorque = frontleftbrake * verticalInput;
			rearLeftWheel.motorTorque = rearleftbrake * verticalInput;
			rearRightWheel.motorTorque = rearrightbrake * verticalInput;
			
		} else {
			brake = false;
			verticalInput = 1;
			
				frontRightWheel.motorTorque = 0;
				frontLeftWheel.motorTorque = 0;
				rearLeftWheel.motorTorque = engineTorque * verticalInput * 10;
				rearRightWheel.motorTorque = engineTorque * verticalInput * 10;
			
		}
		}
		// Tarmac braking puts 1000 × verticalInput on the front wheels. In a FollowIn zone, a last
		// impact above temper applies push with -0.5 steering, one below creeps at 0.05, and an
		// exactly equal value keeps the previous throttle.
		if(!shale)
		{
		if(brake == true)
		{
				
			if(FollowIn == false){verticalInput = -1;}
			if(FollowIn == true && impact > temper)
			{
				verticalInput = push;
				horizontalInput = -0.5f;
			}
			if(FollowIn == true && impact < temper) 
			
			{
				verticalInput = 0.05f;
			}
			
			
			frontRightWheel.motorTorque = 1000 * verticalInput;
			frontLeftWheel.motorTorque = 1000 * verticalInput;
			rearLeftWheel.motorTorque = rearleftbrake * verticalInput;
			rearRightWheel.motorTorque = rearrightbrake * verticalInput;
			
		} else {
			brake = false;
			// Inside a FollowIn zone the throttle is left as it was.
			if(FollowIn == false){verticalInput = 1;}
			
				frontRightWheel.motorTorque = 0;
				frontLeftWheel.motorTorque = 0;
				rearLeftWheel.motorTorque = engineTorque * verticalInput * 10;
				rearRightWheel.motorTorque = engineTorque * verticalInput * 10;
			
		}
		}
    }
    /// <summary>
    /// Brake zones hold brakeInput true for each physics step of overlap; caution zones raise drag
    /// to 0.6.
    /// </summary>
    void OnTriggerStay (Collider other) {
        if (other.GetComponent<Collider>().tag == "Brake") {
            brakeInput = true;
        }
	if (other.GetComponent<Collider>().tag == "caution")
	{
		GetComponent<Rigidbody>().drag =  0.6f;
	}
    }
    /// <summary>
    /// Leaving any trigger, tagged or not, clears braking and FollowIn, restores cornerspeed and
    /// resets drag to 0.05, or to 0.1 when nz is set.
    /// </summary>
    void OnTriggerExit (Collider other) {
cornerspeed = recover;
        brakeInput = false;
	FollowIn = false;
	if(nz == false){GetComponent<Rigidbody>().drag =  0.05f;}
	if(nz == true){GetComponent<Rigidbody>().drag =  0.1f;}
    }
	/// <summary>
	/// FollowIn is ignored during a rolling start, and startrace ends a rolling start only while
	/// navigating. changeskill uses an int range that excludes bad, so good 5 and bad 10 give 5 to
	/// 9.
	/// </summary>
	void OnTriggerEnter (Collider other) {
	if (other.GetComponent<Collider>().tag == "FollowIn")
	{
		if(rollingstart == false)
		{
			FollowIn = true;
			engineTorque = engineTorque + push;
		}
	}
	if (other.GetComponent<Collider>().tag == "startrace")
	{
		if(Navigate)
		{
		rollingstart = false;
		}
	}
			if (other.GetComponent<Collider>().tag == "changeskill")
	{
		brakeskill = UnityEngine.Random.Range(good, bad);
		hitcar = true;
	}
	
    }
	/// <summary>
	/// carhealth adds up the relative speed of every hit in m/s, while impact keeps only the
	/// latest. Hits above 17.5 m/s play a random clip, with the index drawn from 0 to Length − 1.
	/// </summary>
	void OnCollisionEnter(Collision otherCollider)
 {
	 carhealth = carhealth + otherCollider.relativeVelocity.magnitude;
	 impact = otherCollider.relativeVelocity.magnitude;
	 float crash = otherCollider.relativeVelocity.magnitude;
if(crash > 17.5)
		{  whichCue = UnityEngine.Random.Range(0, bighitloonSounds.Length);
				bighitloon.PlayOneShot(bighitloonSounds[whichCue]);
		}
 }



}
