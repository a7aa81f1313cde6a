/*
 * Drives the digger's scripted dig sequence. Start subscribes the component to three notifications
 * whose names match public methods here. The left and right actions begin their joint sequences,
 * and animationStart and animationComplete take car control, the UI and the camera away from the
 * player and give them back. animationStart also sets up the later ground-area update. endParti
 * resets the ground area and, while the shared full-truck flag is set, updates the dump truck's
 * pit area and then clears that flag.
 */
using UnityEngine;
using JointItems;

public class DiggerControl : MonoBehaviour {

    public JointItemSequenceAction leftSequenceAction;
    public JointItemSequenceAction rightSequenceAction;
    public PitArea groundArea;
    public GameObject particle;

    /// <summary>
    /// Delay in seconds between animationStart and its scheduled setFullArea call, so 1.5 by
    /// default.
    /// </summary>
    public float duringtime = 1.5f;


    // Use this for initialization
    void Start () {
        NotificationCenter.DefaultCenter.AddObserver(this, "leftStartAction");
        NotificationCenter.DefaultCenter.AddObserver(this, "rightStartAction");
        NotificationCenter.DefaultCenter.AddObserver(this, "endParti");
    }
	
	// Update is called once per frame
	void Update () {
	
	}

    public void leftStartAction() {
        leftSequenceAction.BeginSequenceAction();
    }

    public void rightStartAction() {
        rightSequenceAction.BeginSequenceAction();
    }

    public void animationStart() {
        transform.GetComponent<RCCCarControllerV2>().canControl = false;
        CarParkGameRule.single.uiCtrl.controlRoots.SetActive(false);
        CarParkGameRule.single.followCamera.ChangeCameraByNameWithFade("UnLoadObject", 0.5f, 0.5f);
        CarParkGameRule.single.isDiggerAnimationing = true;
        // Invoke uses the method's name as a string, so renaming setFullArea stops this delayed
        // call without a compile error.
        Invoke("setFullArea", duringtime);
    }

    public void animationComplete() {
        transform.GetComponent<RCCCarControllerV2>().canControl = true;
        CarParkGameRule.single.uiCtrl.controlRoots.SetActive(true);
        CarParkGameRule.single.isFinishAnimation = true;
    }

    public void setDumpTruckFullArea() {
        CarParkGameRule.single.userDumpArea.pitArea.FreshValue(1);
    }

    public void setFullArea() {
        // Passes 1 to the same FreshValue call that setEmpty makes with 0.
        groundArea.FreshValue(1);
    }

    public void startParti() {
        particle.SetActive(true);
        // FullTruckAnimation is enabled only while the shared flag is set, and endParti clears
        // that flag.
        if (CarParkGameRule.single.isChangeFullTruck)
        {
            CarParkGameRule.single.userCar.GetComponent<FullTruckAnimation>().enabled = true;
        }
    }

    public void setEmpty() {
        groundArea.FreshValue(0);
    }

    public void endParti() {
        setEmpty();
        if (CarParkGameRule.single.isChangeFullTruck) {
            setDumpTruckFullArea();
            // Clearing the flag after the update means a later endParti won't update the dump
            // truck again and startParti won't re-enable FullTruckAnimation until the flag is set
            // elsewhere.
            CarParkGameRule.single.isChangeFullTruck = false;
        }
    }

    public void setBaseRootTargetPercent() {

    }

}
