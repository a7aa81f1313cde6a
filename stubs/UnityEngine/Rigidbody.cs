// Stand-in for Unity's Rigidbody: no physics runs here, the values are only kept.
namespace UnityEngine;

public class Rigidbody : Component
{
    public Vector3 velocity;
    public Vector3 centerOfMass;
    public RigidbodyConstraints constraints;
}
