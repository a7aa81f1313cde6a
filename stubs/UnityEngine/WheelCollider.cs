// Stand-in for Unity's WheelCollider.
namespace UnityEngine;

public class WheelCollider : Component
{
    public float rpm;
}
