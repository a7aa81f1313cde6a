/*
 * At Start, looks up the GDECarData record named by CarName and copies its handling value to the
 * attached controller's steer angle and its speed to the controller's max speed.
 */
using UnityEngine;
using GameDataEditor;

public class DiggerPartyBus : MonoBehaviour {
    public string CarName = "Digger1";

    // Use this for initialization
    void Start () {
        FreashPartyBusSurface();
    }
	
	// Update is called once per frame
	void Update () {
	
	}

    public void FreashPartyBusSurface()
    {
        GDECarData carData;
        Main.Sington().GetGameData().TryGetCustom(CarName, out carData);
        // The controller is left unchanged if the record is not found or the object has no
        // RCCCarControllerV2.
        if (carData != null && GetComponent<RCCCarControllerV2>() != null)
        {
            GetComponent<RCCCarControllerV2>().steerAngle = carData.handl;
            // Speed is reduced by 5, so a record speed of 30 gives a maxspeed of 25.
            GetComponent<RCCCarControllerV2>().maxspeed = carData.speed - 5;
        }
    }
}
