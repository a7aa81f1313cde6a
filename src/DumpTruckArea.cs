/*
 * Holds a truck bed's fill; ToggleTransfer switches this object's collider.
 */
using UnityEngine;

public class DumpTruckArea : MonoBehaviour
{
    public PitArea pitArea;

    public void ToggleTransfer(bool isOn)
    {
        GetComponent<Collider>().enabled = isOn;
    }
}
