/*
 * Drives a four-wheel-collider car from keyboard axes or on-screen buttons, and runs the
 * rolling-start, wall-riding and finish states of a race. Update reads input into verticalInput
 * and horizontalInput, picks engineTorque and drag from the race flags, and shows speed and skid
 * effects. FixedUpdate then turns those values into steering angle, wheel torque, yaw torque and
 * downforce. The two loops share state through public fields, so values set in Update are what the
 * next physics step applies, and some FixedUpdate steps use values from the previous step. Public
 * up/down methods step tuning fields by fixed amounts.
 */
using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// RequireComponent keeps a Rigidbody on the object, which FixedUpdate, CheckBrakes and the drag
/// settings in Update fetch through GetComponent without a null check.
/// </summary>
[RequireComponent(typeof(Rigidbody))]
public class CarControllerFoneshale : MonoBehaviour
{
    [Header("Current Vehicle Wheel Colliders")]
    [Space(10)]
    public WheelCollider frontLeftWheel;
    public WheelCollider frontRightWheel;
    public WheelCollider rearLeftWheel;
    public WheelCollider rearRightWheel;

    private GameObject gasButton;
    private GameObject brakeButton;
    private GameObject leftTurnButton;
    private GameObject rightTurnButton;

    /// <summary>
    /// Filled by FindControlButtons only when mobileInput is set, and read by CheckInput only in
    /// that case.
    /// </summary>
    private CheckInput gasButtonScriptObject;
    private CheckInput brakeButtonScriptObject;
    private CheckInput leftTurnButtonScriptObject;
    private CheckInput rightTurnButtonScriptObject;
       
    float force;
    public float speed;
    public Text mphText;
    Rigidbody playerRigidbody;
    Transform thisTransform;
    public Transform centerOfMassTransform;
    /// <summary>
    /// Throttle in -1..1 from the axis, or exactly -1, 0 or 1 from the buttons; only a full -1
    /// counts as braking in CheckBrakes and as a reverse request in Update.
    /// </summary>
    public float verticalInput;
    public float horizontalInput;
    public bool brakeInput;
    public bool reverse;
    public bool finished;
    [Space(10)]
    [Header("Car Performance Settings")]
    [Tooltip("Power of the Vehicle Engine")]
    public float engineTorque = 600f;
    /// <summary>
    /// Per-wheel amounts used as negative motor torque while braking in CheckBrakes; when shale is
    /// off the two front values are replaced by a fixed 1000.
    /// </summary>
    public float frontleftbrake = 300f;
    public float frontrightbrake = 300f;
    public float rearleftbrake = 300f;
    public float rearrightbrake = 300f;
    public float brakingPower = 300f;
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
    public float downForce = 3f;
    [Space(10)]
    [Header("Enable Mobile Input Control")]
    public bool mobileInput;
    public bool extradrive;
    /// <summary>
    /// Engine torque restored whenever the car is neither wall riding nor in the rolling start; set
    /// to 0 for good once finished is true.
    /// </summary>
    public float originalpower;
    public bool rollingstart = true;
    /// <summary>
    /// Engine torque used during the rolling start and while wall riding.
    /// </summary>
    public float rollingpower = 50f;
    public GameObject yellowflag;
    public GameObject greenflag;
    public GameObject greensound;
    public WheelCollider wheelCollider;
    public float slideSpeed;
    public WheelHit correspondingGroundHit;
    /// <summary>
    /// Yaw torque added in CheckBrakes while extradrive is on and steering is full right; stepped
    /// by 100 through oppoup and oppodown.
    /// </summary>
    public int oppolockforce;
    public bool testing;
    public Text oppopower;
    public float AngularDrag;
    public Text Angular;
    public Text extradrivetext;
    public GameObject extradrivecube;
    public float steersensi = 750f;
    /// <summary>
    /// Sum of the relative impact speeds of all collisions so far, so it grows with damage rather
    /// than falling.
    /// </summary>
    public float carhealth;
    public float crash;
    public bool shale;
    public bool wallriding;
    /// <summary>
    /// Sideways-slip threshold above which FixedUpdate sets extradrive; stepped by 0.05 through
    /// extradriveup and extradrivedown.
    /// </summary>
    public float extradrivenumber = 0.4f;
    public bool nz;
    public float angular;
    public GameObject skid;
    public AudioSource BrakeAudio;
    public GameObject waiting;
    /// <summary>
    /// Seconds the waiting object stays shown after finishing; counted down each frame once
    /// finished is true.
    /// </summary>
    public float timeafterfinish;

    void Awake()
    {
        // The lookup runs first so the null checks below see the found buttons; both act only when
        // mobileInput is set.
        FindControlButtons();

        if(mobileInput){

            if(gasButton == null)
                Debug.LogError("Please Assign the Gas Button object", gasButton);
            
            if(brakeButton == null)
                Debug.LogError("Please Assign the Brake Button object", brakeButton);
            
            if(leftTurnButton == null)
                Debug.LogError("Please Assign the Left Turn Button object", leftTurnButton);
            
            if(rightTurnButton == null)
                Debug.LogError("Please Assign the Right Turn Button object", rightTurnButton);
        }
    }

    void FindControlButtons(){

        if(mobileInput)
        {
            // GameObject.Find matches active objects by name, so these buttons must be active in
            // the scene when Awake runs.
            gasButton       = GameObject.Find("GasButton");
            brakeButton     = GameObject.Find("BrakeButton");
            leftTurnButton  = GameObject.Find("LeftTurnButton");
            rightTurnButton = GameObject.Find("RightTurnButton");

            gasButtonScriptObject = gasButton.GetComponent<CheckInput>();
            brakeButtonScriptObject = brakeButton.GetComponent<CheckInput>();
            leftTurnButtonScriptObject = leftTurnButton.GetComponent<CheckInput>();
            rightTurnButtonScriptObject = rightTurnButton.GetComponent<CheckInput>();
        }
    }


    void Start()
    {
        // Sets how many solver iterations the physics engine uses
        Physics.defaultSolverIterations = 24;

        // Finding the Transform component on this GameObject
        thisTransform = GetComponent<Transform>();

        // Finding the Rigidbody on this car
        playerRigidbody = GetComponent<Rigidbody>();

        // The marker's local position becomes the body's centre of mass, which is in the car's
        // local space, so the marker should be a direct child of the car.
        if(centerOfMassTransform != null)
        {            
            playerRigidbody.centerOfMass = centerOfMassTransform.transform.localPosition;
        }
        // If no object is assigned to the Center of Mass on the Inspector log an error
        else if(centerOfMassTransform == null)
        {
            Debug.LogError("You need to find the Center Of Mass object and assign it to the CarController.cs script");
        }
         
        // Front and rear suspension height so you can raise or lower the car's ride height, it will then sit off the ground
        frontLeftWheel.suspensionDistance = frontSuspHeight;
        frontRightWheel.suspensionDistance = frontSuspHeight;
        rearLeftWheel.suspensionDistance = rearSuspHeight;
        rearRightWheel.suspensionDistance = rearSuspHeight;
        
        
        // One spring setting is built and given to all four wheels, so front and rear differ only
        // in suspension distance.
        JointSpring suspensionSpring;
        suspensionSpring = new JointSpring();

        suspensionSpring.damper = suspDamping;
        suspensionSpring.spring = suspSpring;
        suspensionSpring.targetPosition = suspTarget;
        
        frontLeftWheel.suspensionSpring = suspensionSpring;
        frontRightWheel.suspensionSpring = suspensionSpring;
        rearLeftWheel.suspensionSpring = suspensionSpring;
        rearRightWheel.suspensionSpring = suspensionSpring;

        // Angular drag by mode: shale without nz gives 2.1, shale with nz uses the angular field,
        // and without shale it is 1.8; testing mode in Update can override it every frame.
        if(shale == true && nz == false)
        {
            GetComponent<Rigidbody>().angularDrag = 2.1f;
        }
         if(shale == true && nz == true)
        {
            GetComponent<Rigidbody>().angularDrag = angular;
        }
        if(shale == false)
        {
            GetComponent<Rigidbody>().angularDrag = 1.8f;
        }
        
    }


    void Update()
    {
        // Slip is read from the single wheelCollider field, not the four wheels; more than 0.1 of
        // sideways slip shows the skid object, and slideSpeed also feeds the extradrive check in
        // FixedUpdate.
        wheelCollider.GetGroundHit(out correspondingGroundHit);
        slideSpeed = Mathf.Abs(correspondingGroundHit.sidewaysSlip);

        if(slideSpeed > 0.1f)
        {
            skid.SetActive(true);
        }

        else
        {
            skid.SetActive(false);
        }

        // Testing mode pushes AngularDrag onto the body every frame, so angup and angdown act live
        // and the label shows the value to two decimals.
        if(testing == true)
        {
            
            Angular.text = AngularDrag.ToString ("F2");
            GetComponent<Rigidbody>().angularDrag = AngularDrag;
        }

        wheelCollider.GetGroundHit(out correspondingGroundHit);
        slideSpeed = Mathf.Abs(correspondingGroundHit.sidewaysSlip);
        // Checks for input per frame
        CheckInput();

        // engineTorque is rebuilt each frame and later assignments win: wall riding picks
        // rollingpower over originalpower, the rolling start then forces rollingpower, and after
        // the start line the car falls back to originalpower unless wall riding.
        if(wallriding == false)
        {
            engineTorque = originalpower;
        }

        if(wallriding == true)
        {
            engineTorque = rollingpower;
        }

        if(rollingstart == true)
        {
            yellowflag.SetActive(true);
            engineTorque = rollingpower;
        }

        // Reverse latches: full brake below 3 mph after the start turns it on, and only full
        // throttle turns it off. At 2 mph holding brake sets it; releasing to 0 keeps it.
        if(speed < 3 && verticalInput == -1 && rollingstart == false)
        {
           reverse = true;
        }

        if(verticalInput == 1 && rollingstart == false)
        {
            reverse = false;
        }

        if(speed > 50)
        {
            greenflag.SetActive(false);
        }

        // Drag is 0.5 while reversing, otherwise 0.075, or 0.1 when nz is set.
        if(reverse == true)
        {
            GetComponent<Rigidbody>().drag = 0.5f;
        }

        if(reverse == false && nz == false)
        {
            GetComponent<Rigidbody>().drag = 0.075f;
        }

        if(reverse == false && nz == true)
        {
            GetComponent<Rigidbody>().drag = 0.1f;
        }

        if(rollingstart == false && finished == false)
        {
            yellowflag.SetActive(false);
            greensound.SetActive(true);

            if(wallriding == false)
            {
                engineTorque = originalpower;
            }
        }

        // Zeroing originalpower as well keeps engineTorque at 0 on later frames, since the earlier
        // branches copy from it; rollingpower is still picked while wall riding.
        if(finished == true)
        {
            rearLeftWheel.motorTorque = engineTorque * 0;
            rearRightWheel.motorTorque = engineTorque * 0;
            engineTorque = 0;
            originalpower = 0;
            verticalInput = 0;
            waiting.SetActive(true);
            timeafterfinish = timeafterfinish - Time.deltaTime;

            if(timeafterfinish < 0)
            {
                waiting.SetActive(false);
            }
        }

        
        // Compute the speed of the car and display it if the mphText object is not null
        if (playerRigidbody != null)
        {
            // Converts m/s to mph, e.g. 20 m/s * 2.237 = 44.7 MPH. FixedUpdate later overwrites
            // speed with the signed forward component, also in mph.
            speed = playerRigidbody.velocity.magnitude * 2.237f;
        }
        
        if (mphText != null)
        {
            mphText.text = speed.ToString("F0") + " MPH";
        }
    }

    // This is it, inputs from the Unity InputManager to test while running
    void CheckInput()
    {
        // If mobileInput is true then the on-screen buttons are read
        if(mobileInput)
        {
            // Call order matters: ControlGas sets 0 when released and ControlBrakes can then set
            // -1, so brake wins over gas; ControlLeftTurn resets to 0 and ControlRightTurn can
            // then set 1, so right wins when both are held.
            ControlGas(gasButtonScriptObject.isButtonPressed);
            ControlBrakes(brakeButtonScriptObject.isButtonPressed);
            ControlLeftTurn(leftTurnButtonScriptObject.isButtonPressed);
            ControlRightTurn(rightTurnButtonScriptObject.isButtonPressed);
        }

        // mobileInput is false so the following is read each frame
        else
        {
            // GetAxis can return smoothed values in -1..1, so the checks elsewhere against exactly
            // 1 and -1 only trigger at full input.
            verticalInput = Input.GetAxis("Vertical");
            horizontalInput = Input.GetAxis("Horizontal");
        }
    }

    void ControlLeftTurn(bool pressed)
    {
        if(pressed)
        {
            horizontalInput = -1;
        }
        
        else
        {
            horizontalInput = 0;
        }
    }

    /// <summary>
    /// No else branch: release is handled by ControlLeftTurn, which runs first and resets
    /// horizontalInput to 0.
    /// </summary>
    void ControlRightTurn(bool pressed)
    {
        if(pressed)
        {
            horizontalInput = 1;
        }        
    }

    void ControlGas(bool pressed)
    {
        if(pressed)
        {
            verticalInput = 1;
        }

        else
        {
            verticalInput = 0;
        }
    }

    /// <summary>
    /// No else branch: release is handled by ControlGas, which runs first and resets verticalInput
    /// to 0.
    /// </summary>
    void ControlBrakes(bool pressed)
    {
        if(pressed)
        {
            verticalInput = -1;
        }
    }

    // FixedUpdate is called once per frame update to the physics engine
    void FixedUpdate()
    {
        // Reads the keyboard axis even in mobile mode: at full right above 15 mph with no
        // throttle, a fixed 9000 yaw torque is added about the car's up axis each physics step.
        if(Input.GetAxis("Horizontal") == 1 && speed > 15 && verticalInput == 0)
        {
            GetComponent<Rigidbody>().AddTorque (transform.up * 9000);
        }

        // Steering angle shrinks with speed: 500/speed, then 40 below 20 mph, capped at 25 above
        // 20 mph and floored at 7. 40 mph gives 12.5, 100 mph gives 5 raised to 7, 10 mph gives
        // 40; zero or negative speed falls into the under-20 case. speed here is from the previous
        // step, as it is recomputed below.
        if(shale == true)
        {
            steeringSensitivity = 500/speed;
        }

        if(shale == false)
        {
            steeringSensitivity = 500/speed;
        }

        if(speed < 20)
        {
            steeringSensitivity = 40;
        }

        if(steeringSensitivity > 25 && speed > 20)
        {
            steeringSensitivity = 25;
        }

        if(steeringSensitivity < 7)
        {
            steeringSensitivity = 7;
        }

        // The car's speed
        speed = Vector3.Dot(GetComponent<Rigidbody>().velocity, transform.forward) * 2.237f;
        // Front wheel steering
        frontLeftWheel.steerAngle = steeringSensitivity * horizontalInput;
        frontRightWheel.steerAngle = steeringSensitivity * horizontalInput;

        // CheckBrakes runs before CheckMotor, so the rear motor torque it writes is replaced by
        // CheckMotor's value in the same step; only the front wheels keep the braking torque.
        CheckBrakes();
        CheckMotor();
        ApplyDownForce();


        // extradrive is set after CheckBrakes has used it, so the yaw assist reacts to slip one
        // step later.
        if(slideSpeed > extradrivenumber)
        {
            extradrive = true;
        }

        else
        {
            extradrive = false;
        }
    }    


    // This fucntion applies 'positive' torque in conjunction with user input
    void CheckMotor()
    {
        // Rear-wheel drive scaled by 10: with 600 torque, full throttle gives 6000 and full brake
        // gives -6000.
        rearLeftWheel.motorTorque = engineTorque * verticalInput * 10;
        rearRightWheel.motorTorque = engineTorque * verticalInput * 10;
    }

    // This function checks for brake input
    void CheckBrakes()
    {
        // Only a full -1 counts as braking; a partial value such as -0.5 leaves brakeInput false
        // and sets the front wheels' motor torque to 0.
        if(verticalInput == -1)
        {
            brakeInput = true;
        }
        
        else
        {
            brakeInput = false;
        }

        if(shale == true)
        {
            if(brakeInput)
            {
                // Braking is negative motor torque, not brakeTorque: with 300 per wheel and input
                // -1 each wheel gets -300.
                frontRightWheel.motorTorque = frontrightbrake * verticalInput;
                frontLeftWheel.motorTorque = frontleftbrake * verticalInput;
                rearLeftWheel.motorTorque = rearleftbrake * verticalInput;
                rearRightWheel.motorTorque = rearrightbrake * verticalInput;
            }
            

            else
            {
                frontRightWheel.motorTorque = 0;
                frontLeftWheel.motorTorque = 0;
                rearLeftWheel.motorTorque = 0;
                rearRightWheel.motorTorque = 0;
            }

            // Yaw torque of oppolockforce is added only for full right steering; left steering
            // gets none.
            if(extradrive == true)
            {
                if(horizontalInput == 1)
                {
                    GetComponent<Rigidbody>().AddTorque (transform.up * oppolockforce);
                }
            }
        }

        if(shale == false)
        {
            if(brakeInput)
            {
                // Without shale the front wheels use a fixed 1000, so full brake gives -1000 at
                // the front.
                frontRightWheel.motorTorque = 1000 * verticalInput;
                frontLeftWheel.motorTorque = 1000 * verticalInput;
                rearLeftWheel.motorTorque = rearleftbrake * verticalInput;
                rearRightWheel.motorTorque = rearrightbrake * verticalInput;
            }
            

            else
            {
                frontRightWheel.motorTorque = 0;
                frontLeftWheel.motorTorque = 0;
                rearLeftWheel.motorTorque = 0;
                rearRightWheel.motorTorque = 0;
            }

            if(extradrive == true)
            {
                if(horizontalInput == 1)
                {
                    GetComponent<Rigidbody>().AddTorque (transform.up * oppolockforce);
                }
            }
        }

    }

    /// <summary>
    /// Grows with the square of speed: with downForce 3 at 20 m/s the push is 3 × 400 = 1200 along
    /// the car's down direction, applied at the object's origin.
    /// </summary>
    void ApplyDownForce()
    {
        //Downforce = C * the square of the car's velocity.
        force = downForce * playerRigidbody.velocity.sqrMagnitude;        
        
        // AddForceAtPosition personally seems more stable
        playerRigidbody.AddForceAtPosition(force * -thisTransform.up, thisTransform.position);
    }

    /// <summary>
    /// Staying in any trigger tagged startrace ends the rolling start; nothing in this class sets
    /// it back to true.
    /// </summary>
    void OnTriggerStay(Collider other)
    {
        if(other.GetComponent<Collider>().tag == "startrace")
        {
            rollingstart = false;
        }
    }

    void OnCollisionEnter(Collision otherCollider)
    {
        // Adds the impact's relative speed in m/s, e.g. a 12 m/s hit adds 12.
        carhealth = carhealth + otherCollider.relativeVelocity.magnitude;

        // Only an object named exactly Node-20 starts wall riding, while leaving any collision
        // ends it, so contact ending with another object also clears it.
        if(otherCollider.transform.gameObject.name == "Node-20")
        {
            wallriding = true;
        }
    }

    public void RetireFromRace()
    {
        
    }

    void OnCollisionExit(Collision collisionInfo)
    {
        wallriding = false;
    }

    /// <summary>
    /// Stepped by 100 with no bounds in either direction.
    /// </summary>
    public void oppoup()
    {
        oppolockforce = oppolockforce + 100;
    }

    public void oppodown()
    {
        oppolockforce = oppolockforce - 100;
    }

    /// <summary>
    /// AngularDrag only reaches the body while testing is on.
    /// </summary>
    public void angup()
    {
        AngularDrag = AngularDrag + 0.1f;
    }

    public void angdown()
    {
        AngularDrag = AngularDrag - 0.1f;
    }

    /// <summary>
    /// Lowering the threshold makes extradrive trigger at less slip; two clicks down from 0.4 give
    /// 0.3.
    /// </summary>
    public void extradriveup()
    {
        extradrivenumber = extradrivenumber + 0.05f;
    }

    public void extradrivedown()
    {
        extradrivenumber = extradrivenumber - 0.05f;
    }


}
