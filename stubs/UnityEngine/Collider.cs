// Stand-in for Unity's Collider: the host reports its contacts as OnTriggerEnter and OnTriggerExit.
namespace UnityEngine;

public class Collider : Behaviour
{
}
