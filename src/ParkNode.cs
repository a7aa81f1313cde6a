/*
 * A parking mission step. At start it shows its ParkArea and adds itself to the main targets.
 * Update then checks the area's succeed flag every frame and picks a way to complete. A final
 * point starts the dump-truck unload once and waits for unLoadOver before switching to the truck.
 * A loader point switches to the loader. Any other point either completes at once or asks for the
 * digger animation through a left or right notification, then waits for isFinishAnimation. When it
 * completes, it drops the target and hides the area.
 */
using UnityEngine;

public class ParkNode : MissionNode
{

    public bool isFinalPoint;
    public ParkArea parkArea;
    public int num;//只执行一次
    public bool isLoader = false;
    public bool isDigger = false;
    public GameObject truckPosition;
    public Transform effect;
    public bool isChangeFullTruck;  //是否需要更换新的满载的货车 true更改  false不更改
    public bool isPlayDiggerAnimation;
    public bool isdireLeft = true;
    private bool doOnce = true;

    /// <summary>
    /// Editor context-menu helper that only shows the truckPosition object.
    /// </summary>
    [ContextMenu("货车位置")]
    public void getTruckPosition()
    {
        truckPosition.SetActive(true);
    }
    public override void MissionInit()
    {
        if (isDigger)
        {
            // Sets the X scale to 0.5 outright, not halved, so running init again leaves the same
            // width.
            effect.localScale = new Vector3(0.5f,effect.localScale.y, effect.localScale.z);
        }
     
        // The area stays hidden until the node starts.
        parkArea.gameObject.SetActive(false);

        base.MissionInit();
    }


    public override void MissionStart()
    {
        // This is written on every call, even on repeated starts that the num check ignores, so
        // the last ParkNode started sets the game rule's isChangeFullTruck.
        if (isChangeFullTruck)
        {
            CarParkGameRule.single.isChangeFullTruck = true;
            print("ischangefulltruck true");
        }
        else
        {
            CarParkGameRule.single.isChangeFullTruck = false;
            print("ischangefulltruck false");
        }


        if (num == 0)
        {
            base.MissionStart();
            // Only non-final points clear unLoadOver. A final point leaves the flag as it is, so
            // it can complete in Update once the flag is true.
            if (isFinalPoint == false) CarParkGameRule.single.unLoadOver = false;
            parkArea.gameObject.SetActive(true);
            CarParkGameRule.single.ingameMission.mainTarget.Add(transform);
            num++;
        }

    }
    public void Update()
    {
        // Nothing runs until the node is active and the area reports succeed.
        if (isActive && parkArea.succeed)
        {
            //如果是最后一个停车点要停
            if (isFinalPoint)
            {

                // doOnce starts the unload a single time, even though Update keeps running while
                // it waits for unLoadOver.
                if (doOnce)
                {
                    CarParkGameRule.single.DumpTruckBeginUnloadMission(null);
                    doOnce = false;
                }

                if (CarParkGameRule.single.unLoadOver)
                {
                    CarParkGameRule.single.ChangeToTruck();
                    MissionComplete();
                }
            }
            else if (isLoader)
            {
                CarParkGameRule.single.ChangeToLoader();
                MissionComplete();
            }
            else if (isDigger)
            {
                // The switch to the digger and the notification are sent on every frame in which
                // isDiggerAnimationing is false. Once isFinishAnimation is true, the step
                // completes and both flags are cleared for the next point.
                if (isPlayDiggerAnimation)
                {
                    if (!CarParkGameRule.single.isDiggerAnimationing)
                    {
                        CarParkGameRule.single.ChangeToDigger();
                        if (isdireLeft)
                        {
                            NotificationCenter.DefaultCenter.PostNotification(this, "leftStartAction");
                        }
                        else
                        {
                            NotificationCenter.DefaultCenter.PostNotification(this, "rightStartAction");
                        }
                        //调用挖机动作
                    }
                    if (CarParkGameRule.single.isFinishAnimation)
                    {
                        MissionComplete();
                        CarParkGameRule.single.isFinishAnimation = false;
                        CarParkGameRule.single.isDiggerAnimationing = false;
                    }
                }
                else
                {
                    MissionComplete();
                }

            }
            else
            {
                if (isPlayDiggerAnimation)
                {
                    if (!CarParkGameRule.single.isDiggerAnimationing)
                    {
                        CarParkGameRule.single.ChangeToDigger();
                        if (isdireLeft)
                        {
                            NotificationCenter.DefaultCenter.PostNotification(this, "leftStartAction");
                        }
                        else
                        {
                            NotificationCenter.DefaultCenter.PostNotification(this, "rightStartAction");
                        }
                    }
                    if (CarParkGameRule.single.isFinishAnimation)
                    {
                        MissionComplete();
                        CarParkGameRule.single.isFinishAnimation = false;
                        CarParkGameRule.single.isDiggerAnimationing = false;
                    }
                }
                else
                {
                    MissionComplete();
                }
            }
        }
    }
    public override void GetExData()
    {
        base.GetExData();
        RegisterValue(isFinalPoint, "isFinalPoint");
        RegisterValue(isLoader, "isLoader");
        RegisterValue(isDigger, "isDigger");
        RegisterValue(isChangeFullTruck, "isChangeFullTruck");
        RegisterValue(isPlayDiggerAnimation, "isPlayDiggerAnimation");
        RegisterValue(isdireLeft, "isdireLeft");
    }
    /// <summary>
    /// Completes the step directly, without the checks in Update.
    /// </summary>
    public void completeDiggerAnimationToComplete()
    {
        MissionComplete();
    }
    /// <summary>
    /// Completes the step directly, without waiting for unLoadOver.
    /// </summary>
    public void UnLoadOver()
    {
        MissionComplete();
    }
    public override void MissionComplete()
    {
        // Removes the target and hides the area before the base completion.
        CarParkGameRule.single.ingameMission.mainTarget.Remove(transform);
        parkArea.gameObject.SetActive(false);
        base.MissionComplete();
    }
}
