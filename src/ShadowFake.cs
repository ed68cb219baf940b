/*
 * Keeps a shadow object under this object each frame by casting a ray straight down, lowering the
 * shadow by the hit distance and matching its yaw.
 */
using UnityEngine;

public class ShadowFake : MonoBehaviour
{

    public float height;
    float groundOffset;
    public Transform shadow;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

        RaycastHit hit;
        Ray ray = new Ray(transform.position, -(Vector3.up));
        if (Physics.Raycast(ray, out hit))
        {
            // groundOffset is never assigned, so it stays 0 and height is minus the hit distance;
            // a hit 2 units below puts the shadow 2 units lower. With no hit, the shadow stays
            // where it was.
            height = groundOffset - hit.distance;

            shadow.transform.localPosition = new Vector3(transform.localPosition.x, transform.localPosition.y + height, transform.localPosition.z);
            shadow.transform.localEulerAngles = new Vector3(shadow.transform.localEulerAngles.x, transform.localEulerAngles.y, shadow.transform.localEulerAngles.z);
        }
    }
}
