/*
 * Positions and rotates a camera each LateUpdate, either as a smoothed chase view behind a target
 * or at a fixed viewpoint picked by CameraSwitch. Field of view widens with the target's Rigidbody
 * speed. The chase view pulls in when a raycast along the camera's back direction hits something
 * within the set distance.
 */
using UnityEngine;
public class FollowCamera : MonoBehaviour
{
    public GameObject Target;
    public float smooth = 0.3f;
    public float distance = 5.0f;
    public float height = 1.0f;
    public float Angle = 20f;
    public LayerMask lineOfSightMask = 0;
    private Transform target;
    public Transform[] cameraSwitchView;
    private float yVelocity = 0.0f;
    private float xVelocity = 0.0f;
    private int Switch = 0;
    Rigidbody rb;
    double Speed = 0;
    // Use this for initialization  
    void Start()
    {
        target = Target.GetComponent<Transform>();
        rb = Target.GetComponent<Rigidbody>();
    }
    /// <summary>
    /// The new target needs a Rigidbody, because LateUpdate reads its velocity every frame.
    /// </summary>
    public void ChangeTarget(GameObject newTarget)
    {
        Target = newTarget;
        target = Target.GetComponent<Transform>();
        rb = Target.GetComponent<Rigidbody>();
    }

    // Update is called once per frame  
    void LateUpdate()
    {
        Speed = System.Math.Round(rb.velocity.magnitude, 0);
        // Rounded speed over 10 plus 60, clamped to 60–90: a speed of 45 gives 64.5 degrees, and
        // 300 or more gives 90.
        GetComponent<Camera>().fieldOfView = Mathf.Clamp((((float)Speed) / 10) + 60, 60, 90);

        if (Switch == 0)
        {
            float yAngle = Mathf.SmoothDampAngle(transform.eulerAngles.y, target.eulerAngles.y, ref yVelocity, smooth);
            float xAngle = Mathf.SmoothDampAngle(transform.eulerAngles.x, target.eulerAngles.x + Angle, ref xVelocity, smooth);
            // Pitch stays fixed at Angle while only yaw is smoothed toward the target's heading.
            transform.eulerAngles = new Vector3(Angle, yAngle, 0);
            // Position the camera behind the target (i.e. towards the back of the target)  
            Vector3 CameraAngle = transform.rotation * -Vector3.forward;
            // The pivot sits height units above the target, and the camera backs away from it
            // along its own rear direction.
            float Camera_Z = AdjustLineOfSight(target.position + new Vector3(0, height, 0), CameraAngle);
            transform.position = target.position + new Vector3(0, height, 0) + CameraAngle * Camera_Z;
        }
        else
        {
            // Switch 1 maps to element 0, so values 1 through Length select a viewpoint and 0
            // means chase mode.
            transform.position = cameraSwitchView[Switch - 1].position;
            transform.rotation = Quaternion.Lerp(transform.rotation, cameraSwitchView[Switch - 1].rotation, Time.deltaTime * 5f);//camara rotation
        }
    }
    /// <summary>
    /// Cycles 0, 1, …, Length and back to 0; with two viewpoints the sequence is 0, 1, 2, 0.
    /// </summary>
    public void CameraSwitch()
    {
        Switch++;
        if (Switch > cameraSwitchView.Length)
        {
            Switch = 0;
        }
    }

    /// <summary>
    /// Returns the hit distance when something lies closer than distance, otherwise distance
    /// itself; with lineOfSightMask left at 0 the ray checks no layers, so it always returns
    /// distance.
    /// </summary>
    float AdjustLineOfSight(Vector3 target, Vector3 direction)
    {
        RaycastHit hit;
        if (Physics.Raycast(target, direction, out hit, distance, lineOfSightMask.value))
        {
            return hit.distance;
        }
        else
        {
            return distance;
        }
    }
}
