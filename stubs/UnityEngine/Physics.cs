// Stand-in for the engine (UnityEngine): bodies, colliders and ray casts. Not the engine: no contact
// or motion is simulated; the host delivers the trigger and collision messages.
using System;
using System.Linq;

namespace UnityEngine
{
    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public Vector3 angularVelocity;
        public float mass = 1;
        public float drag;
        public float angularDrag = 0.05f;
        public Vector3 centerOfMass;

        /// <summary>
        /// The velocity changes at once by force times fixedDeltaTime over mass, whereas the engine
        /// applies an added force only during its next physics step.
        /// </summary>
        public void AddForce(Vector3 force) { velocity += force * Time.fixedDeltaTime / mass; }
        /// <summary>
        /// The position is ignored, so no torque arises, unlike the engine, where a force away from
        /// the centre of mass also turns the body.
        /// </summary>
        public void AddForceAtPosition(Vector3 force, Vector3 position) { AddForce(force); }
        /// <summary>
        /// Divided by the mass rather than by the inertia tensor that the engine uses.
        /// </summary>
        public void AddTorque(Vector3 torque) { angularVelocity += torque * Time.fixedDeltaTime / mass; }
    }

    public class ConstantForce : Behaviour
    {
        public Vector3 relativeForce;
    }

    public class Collider : Component
    {
        public bool enabled = true;
        public bool isTrigger;
        public Rigidbody attachedRigidbody { get { return gameObject.GetComponentInParent<Rigidbody>(); } }
    }

    /// <summary>An axis-aligned box around its transform's position, size times scale.</summary>
    public class BoxCollider : Collider
    {
        public Vector3 size = Vector3.one;
    }

    public struct JointSpring
    {
        public float spring;
        public float damper;
        public float targetPosition;
    }

    public struct WheelFrictionCurve
    {
        public float extremumSlip;
        public float extremumValue;
        public float asymptoteSlip;
        public float asymptoteValue;
        public float stiffness;
    }

    public struct WheelHit
    {
        public Vector3 point;
        public float forwardSlip;
        public float sidewaysSlip;
    }

    public class WheelCollider : Collider
    {
        public float motorTorque;
        public float steerAngle;
        public float radius = 0.5f;
        public float suspensionDistance = 0.3f;
        public JointSpring suspensionSpring;
        public WheelFrictionCurve forwardFriction = new WheelFrictionCurve { extremumSlip = 0.4f, extremumValue = 1, asymptoteSlip = 0.8f, asymptoteValue = 0.5f, stiffness = 1 };
        public WheelFrictionCurve sidewaysFriction = new WheelFrictionCurve { extremumSlip = 0.2f, extremumValue = 1, asymptoteSlip = 0.5f, asymptoteValue = 0.75f, stiffness = 1 };

        /// <summary>Casts down over suspensionDistance + radius; the slips come from the body's velocity at the wheel.</summary>
        public bool GetGroundHit(out WheelHit hit)
        {
            hit = new WheelHit();
            RaycastHit ground;
            if (!Physics.Raycast(new Ray(transform.position, -Vector3.up), out ground) || ground.distance > suspensionDistance + radius)
                return false;
            Rigidbody body = attachedRigidbody;
            Vector3 v = body == null ? Vector3.zero : body.velocity;
            Quaternion heading = transform.rotation * Quaternion.Euler(0, steerAngle, 0);
            hit.point = ground.point;
            hit.sidewaysSlip = Vector3.Dot(v, heading * Vector3.right);
            // Forward slip stays zero here, while the engine derives it from the wheel's spin
            // against the ground.
            hit.forwardSlip = 0;
            return true;
        }
    }

    public class Collision
    {
        public Vector3 relativeVelocity;
        public Collider collider;
        public GameObject gameObject { get { return collider.gameObject; } }
        public Transform transform { get { return collider.transform; } }
    }

    public struct Ray
    {
        public Vector3 origin;
        public Vector3 direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
    }

    public struct RaycastHit
    {
        public Vector3 point;
        public float distance;
        public Collider collider;
    }

    public static class Physics
    {
        public static int defaultSolverIterations = 6;

        /// <summary>The nearest enabled BoxCollider of the scene that the ray enters.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hit)
        {
            hit = new RaycastHit { distance = float.MaxValue };
            foreach (BoxCollider box in EngineHost.sceneObjects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<BoxCollider>()))
            {
                if (!box.enabled) continue;
                Vector3 c = box.transform.position, s = box.transform.localScale;
                Vector3 half = new Vector3(box.size.x * s.x, box.size.y * s.y, box.size.z * s.z) / 2;
                float near = float.MinValue, far = float.MaxValue;
                bool miss = false;
                for (int i = 0; i < 3 && !miss; i++)
                {
                    float o = i == 0 ? ray.origin.x : i == 1 ? ray.origin.y : ray.origin.z;
                    float d = i == 0 ? ray.direction.x : i == 1 ? ray.direction.y : ray.direction.z;
                    float lo = (i == 0 ? c.x - half.x : i == 1 ? c.y - half.y : c.z - half.z);
                    float hi = (i == 0 ? c.x + half.x : i == 1 ? c.y + half.y : c.z + half.z);
                    if (Math.Abs(d) < 1e-8f) { miss = o < lo || o > hi; continue; }
                    float t1 = (lo - o) / d, t2 = (hi - o) / d;
                    near = Math.Max(near, Math.Min(t1, t2));
                    far = Math.Min(far, Math.Max(t1, t2));
                }
                // A ray that starts inside a box does not hit it.
                if (miss || near > far || near < 0 || near >= hit.distance) continue;
                hit = new RaycastHit { distance = near, point = ray.origin + ray.direction * near, collider = box };
            }
            return hit.collider != null;
        }
    }
}
