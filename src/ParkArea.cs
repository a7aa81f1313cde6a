/*
 * succeed is true while an object named ParkCube is inside this trigger and becomes false after it
 * leaves.
 */
using UnityEngine;

public class ParkArea : MonoBehaviour
{
    public bool succeed;

    void OnTriggerEnter(Collider other)
    {
        if (other.gameObject.name == "ParkCube")
        {
            succeed = true;
        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.gameObject.name == "ParkCube")
        {
            succeed = false;
        }
    }
}
