// Stand-in for the vehicle controller package: no physics; while it can be driven, the stick's
// "Vertical" axis gives its speed and its wheel's turning direction.
using UnityEngine;
using UnityStandardAssets.CrossPlatformInput;

public class RCCCarControllerV2 : MonoBehaviour
{
    public bool canControl;
    public float speed;
    public float steerAngle;
    public float maxspeed;
    public WheelCollider FrontLeftWheelCollider;

    void Update()
    {
        float axis = canControl ? CrossPlatformInputManager.GetAxis("Vertical") : 0;
        speed = (axis < 0 ? -axis : axis) * maxspeed;
        FrontLeftWheelCollider.rpm = axis;
    }
}
