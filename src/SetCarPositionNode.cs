/*
 * A mission step that starts itself from Unity's Start. After 0.05 seconds it moves the player's
 * loader, truck or digger onto this node's world position and rotation, then completes.
 */
using UnityEngine;

public class SetCarPositionNode : MissionNode
{

    public GameObject view;
    public bool isLoader = false;
    public bool isTruck = false;
    public bool isDigger = false;

    private void Start()
    {
        // The node runs its own init and start as soon as Unity calls Start, so a mission sequence
        // that starts it as well would move the vehicle a second time.
        MissionInit();
        MissionStart();
    }
    public override void MissionInit()
    {
        // The view is hidden at init and is not shown anywhere in this class.
        view.SetActive(false);
        base.MissionInit();
        hideTips();
    }
    public override void MissionStart()
    {
        base.MissionStart();
        // Invoke finds SetCarPosition by its name as a string, so renaming the method breaks the
        // delayed call.
        Invoke("SetCarPosition", 0.05f);
    }
    public override void GetExData()
    {
        base.GetExData();
        RegisterValue(isLoader, "isLoader");
        RegisterValue(isTruck, "isTruck");
        RegisterValue(isDigger, "isDigger");
    }
    public void hideTips()
    {
    }
    private void SetCarPosition()
    {
        // The flags are checked in the order loader, truck, digger, so only the first one that is
        // set is used. With no flag set, the vehicle is not moved and the step does not complete.
        if (isLoader)
        {
            var userLoader = CarParkGameRule.single.userLoader.transform;
            userLoader.position = transform.position;
            // Copying eulerAngles gives the vehicle this node's world rotation.
            userLoader.eulerAngles = transform.eulerAngles;
            MissionComplete();
        }
        else if (isTruck)
        {
            var userCar = CarParkGameRule.single.userCar.transform;
            userCar.position = transform.position;
            userCar.eulerAngles = transform.eulerAngles;
            MissionComplete();
        }
        else if (isDigger)
        {
            var userDigger = CarParkGameRule.single.userDigger.transform;
            userDigger.position = transform.position;
            userDigger.eulerAngles = transform.eulerAngles;
            MissionComplete();
        }
    }
    public override void MissionComplete()
    {
        base.MissionComplete();

    }
}
