/*
 * A waypoint mission step. Its marker is hidden at init, then shown and added to the main target
 * list on the first start. The step completes when an object named ParkCube enters its trigger.
 */
using UnityEngine;

public class GuidePointNode : MissionNode
{
    public GameObject view;
    public bool isOther;
    public int num;  //只执行一次

    private void Awake()
    {
        // When isOther is set, the marker is colored red on both the minimap point and the scene
        // material.
        if (isOther)
        {
            view.GetComponent<MiniMapPoint>().uiColor = Color.red;
            view.GetComponent<Renderer>().material.SetColor("_Color", Color.red);
        }
    }
    public override void GetExData()
    {
        base.GetExData();
        RegisterValue(isOther, "isOther");
    }

    public override void MissionInit()
    {
        base.MissionInit();

        view.SetActive(false);
    }

    public override void MissionStart()
    {



        // num counts starts, so any later MissionStart does nothing, not even base.MissionStart.
        if (num == 0)
        {
            base.MissionStart();

            view.SetActive(true);
            CarParkGameRule.single.ingameMission.mainTarget.Add(transform);
            num++;
        }
    }

    public override void MissionComplete()
    {
        view.SetActive(false);
        base.MissionComplete();
    }

    void OnTriggerEnter(Collider other)
    {
        // Objects are matched only by their name.
        if (isActive && other.gameObject.name == "ParkCube")
        {
            MissionComplete();
            // The waypoint is removed from the main targets when the step completes.
            CarParkGameRule.single.ingameMission.mainTarget.Remove(transform);

        }
    }

}
