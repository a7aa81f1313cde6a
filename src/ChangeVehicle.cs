/*
 * A mission step that waits one second after it starts, then fades the screen and switches the
 * player to the truck, loader or digger chosen by its flags. After the switch it completes itself.
 */
using UnityEngine;
using DG.Tweening;

public class ChangeVehicle : MissionNode
{
    public bool isLoader = false;
    public bool isTruck = false;
    public bool isDigger = false;
    public bool changeToTruck = true;

    public override void MissionInit()
    {
        base.MissionInit();
    }
    public override void MissionStart()
    {
        base.MissionStart();
        // Invoke finds DoChange by its name as a string, so renaming the method silently stops the
        // delayed switch.
        Invoke("DoChange", 1);

    }
    public void DoChange()
    {
        // The flags are checked in the order truck, loader, digger, so only the first one that is
        // set takes effect. If none is set, nothing happens and this node never calls
        // MissionComplete.
        if (isTruck)
        {
            FadeEffect.DoFade(0.3f, null, "TargetChangeOver", 0.3f);
            CarParkGameRule.single.ChangeToTruck();
            CarParkGameRule.single.uiCtrl.ChangeToHide();
            MissionComplete();
        }
        else if (isLoader)
        {
            FadeEffect.DoFade(0.3f, null, "TargetChangeOver", 0.3f);
            CarParkGameRule.single.ChangeToLoader();
            MissionComplete();
        }
        else if (isDigger)
        {
            FadeEffect.DoFade(0.3f, null, "TargetChangeOver", 0.3f);
            CarParkGameRule.single.ChangeToDigger();
            CarParkGameRule.single.uiCtrl.ChangeToHide();
            MissionComplete();
        }
    }
    public override void GetExData()
    {
        base.GetExData();
        RegisterValue(changeToTruck, "changeToTruck");
        RegisterValue(isLoader, "isLoader");
        RegisterValue(isTruck, "isTruck");
        RegisterValue(isDigger, "isDigger");
    }
    public override void MissionComplete()
    {
        base.MissionComplete();
    }

}
