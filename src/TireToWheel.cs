//UnityDocs.Wheelcollider - https://docs.unity3d.com/ScriptReference/WheelCollider.html
using UnityEngine;

/// <summary>
/// Keeps the visible wheel mesh on the ground contact of its WheelCollider and turns skid particles
/// on while the tyre is slipping.
/// </summary>
public class TireToWheel : MonoBehaviour
{
    public WheelCollider wheelCollider;

    void Start()
    {
        wheelCollider.GetComponent<ParticleSystem>().emissionRate = 100;
    }

    void FixedUpdate()
    {

        // This runs in FixedUpdate so the mesh moves in step with the physics wheel.
        UpdateWheelHeight(this.transform, wheelCollider);
    }

    void UpdateWheelHeight(Transform wheelTransform, WheelCollider collider)
    {
        Vector3 wheelvalue = wheelTransform.localPosition;
        WheelHit hit;
        hit = new WheelHit();

        //is the wheel colliding and have contact
        if (collider.GetGroundHit(out hit))
        {
            float hitY = collider.transform.InverseTransformPoint(hit.point).y;
            // Adding the radius puts the wheel centre one radius above the contact point, in the
            // collider's local space.
            wheelvalue.y = hitY + collider.radius;

            //if the wheel slips past the extremum slip, enable the skid particle emitter
            if (Mathf.Abs(hit.forwardSlip) >= wheelCollider.forwardFriction.extremumSlip || Mathf.Abs(hit.sidewaysSlip) >= wheelCollider.sidewaysFriction.extremumSlip)
            {
                wheelCollider.GetComponent<ParticleSystem>().enableEmission = true;
            }
            else
            {
                wheelCollider.GetComponent<ParticleSystem>().enableEmission = false;
            }
        }
        //if we cant find the ground, then smoothly set the wheel position to -suspensionDistance
        else {
            // In the air the wheel moves 5% of the way towards full suspension droop each physics
            // step.
            wheelvalue = Vector3.Lerp(wheelvalue, -Vector3.up * collider.suspensionDistance, 0.05f);
            wheelCollider.GetComponent<ParticleSystem>().enableEmission = false;
        }

        wheelTransform.localPosition = wheelvalue;
        // The fixed 90 degree Z rotation lines the mesh up with its axle; the Y rotation follows
        // the steer angle.
        wheelTransform.localRotation = Quaternion.Euler(0, collider.steerAngle, 90);
     }
}
