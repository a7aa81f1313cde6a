/*
 * Open sets the open flag. After openTime seconds of scaled time, it sets the child
 * DumpTruckArea's pit value to 0 and posts DumpTruckUnloadMissionOver.
 */
using UnityEngine;

public class TruckAni : MonoBehaviour
{
    public float openTime = 2f;

    public bool isOpen;

    public void Open()
    {
        isOpen = true;
        Invoke("OpenOver", openTime);
    }

    void OpenOver()
    {
        GetComponentInChildren<DumpTruckArea>().pitArea.FreshValue(0);
        NotificationCenter.DefaultCenter.PostNotification(this, "DumpTruckUnloadMissionOver");
    }
}
