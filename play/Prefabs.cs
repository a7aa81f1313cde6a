// The host's prefabs: what Resources.Load("Level/LevelN"), ("Bus/...") and the tips give.
using System.Collections.Generic;
using JointItems;
using UnityEngine;

public static class Prefabs
{
    public static void Register()
    {
        // Registers truck1 to truck4 and tips LevelTip1_6 to LevelTip1_9, plus Level1 to Level3
        // for n up to 3.
        for (int i = 1; i <= 4; i++)
        {
            // Each pass takes a fresh copy because the lambdas run later and would otherwise all
            // see the shared loop variable, which ends at 5.
            int n = i;
            Resources.prefabs["Bus/truck" + n] = () => Truck("truck" + n);
            Resources.prefabs["LevelTip1_" + (n + 5)] = () => Make("LevelTip1_" + (n + 5), null);
            if (n <= 3)
            {
                Resources.prefabs["Level/Level" + n] = () => Level(n);
            }
        }
        // Digger and Loader take no arguments, so the methods themselves serve as the builders.
        Resources.prefabs["Bus/Digger1"] = Digger;
        Resources.prefabs["Bus/Loader1"] = Loader;
    }

    // A root object starts inactive, so that its behaviours wake only when it is activated.
    public static GameObject Make(string name, GameObject parent, float x = 0, float z = 0, bool active = true)
    {
        GameObject made = new GameObject(name);
        // Only parentless objects are forced inactive; a child takes the active argument, which
        // defaults to true.
        if (parent == null)
        {
            made.SetActive(false);
        }
        else
        {
            made.transform.parent = parent.transform;
            made.SetActive(active);
        }
        // The position is set after parenting, so x and z are relative to the parent, and y is
        // always 0.
        made.transform.localPosition = new Vector3(x, 0, z);
        return made;
    }

    static GameObject Level(int n)
    {
        GameObject level = Make("Level" + n, null);
        // Each level is shifted 100 units along x: level 1 at 0 and level 3 at 200, so level 2's
        // truck start lands at (105, 0, -10).
        float o = 100 * (n - 1);
        // The truck starts facing +x (90 degrees) and the digger facing -z (180).
        SetCarPositionNode truckStart = Node<SetCarPositionNode>("TruckStart", level, o + 5, -10);
        truckStart.isTruck = true;
        truckStart.transform.eulerAngles = new Vector3(0, 90, 0);
        truckStart.view = Make("TruckView", truckStart.gameObject);
        SetCarPositionNode diggerStart = Node<SetCarPositionNode>("DiggerStart", level, o + 20, 100);
        diggerStart.isDigger = true;
        diggerStart.transform.eulerAngles = new Vector3(0, 180, 0);
        diggerStart.view = Make("DiggerView", diggerStart.gameObject);
        Guide("GuidePoint1", level, o, 50, false);
        // Only the second guide point is marked other, which GetNearestTarget keeps apart from the
        // rest.
        Guide("GuidePoint2", level, o - 30, 60, true);
        // The digger bay and the ToTruck change node share the point (o + 10, 90).
        ParkNode diggerPark = Park("DiggerPark", "DiggerBay", level, o + 10, 90);
        diggerPark.isDigger = true;
        diggerPark.isPlayDiggerAnimation = true;
        diggerPark.isChangeFullTruck = true;
        Node<ChangeVehicle>("ToTruck", level, o + 10, 90).isTruck = true;
        Park("FinalPark", "FinalBay", level, o, 200).isFinalPoint = true;
        return level;
    }

    /// <summary>
    /// Places a named child at (x, 0, z) on the level and adds the node type to it.
    /// </summary>
    static T Node<T>(string name, GameObject level, float x, float z) where T : MissionNode, new()
    {
        return Make(name, level, x, z).AddComponent<T>();
    }

    static void Guide(string name, GameObject level, float x, float z, bool isOther)
    {
        GuidePointNode point = Node<GuidePointNode>(name, level, x, z);
        point.isOther = isOther;
        point.view = Make(name + "View", point.gameObject);
        point.view.AddComponent<MiniMapPoint>();
        point.view.AddComponent<Renderer>();
    }

    static ParkNode Park(string name, string bay, GameObject level, float x, float z)
    {
        ParkNode node = Node<ParkNode>(name, level, x, z);
        node.parkArea = Make(bay, node.gameObject).AddComponent<ParkArea>();
        node.effect = Make("Effect", node.gameObject).transform;
        // The truck position marker is created hidden.
        node.truckPosition = Make("TruckPosition", node.gameObject, 0, 0, false);
        return node;
    }

    static RCCCarControllerV2 Vehicle(GameObject vehicle, float maxspeed)
    {
        // These are the parts every vehicle shares: a controller with its max speed, one
        // front-left wheel collider, a minimap point, a rigidbody, and a camera target 6 units
        // behind.
        RCCCarControllerV2 car = vehicle.AddComponent<RCCCarControllerV2>();
        car.maxspeed = maxspeed;
        car.FrontLeftWheelCollider = Make("FrontLeftWheel", vehicle).AddComponent<WheelCollider>();
        vehicle.AddComponent<MiniMapPoint>();
        vehicle.AddComponent<Rigidbody>();
        Make("CameraTarget", vehicle, 0, -6);
        return car;
    }

    static GameObject Truck(string name)
    {
        GameObject truck = Make(name, null);
        // Trucks get max speed 30 and start controllable; the digger and loader get 0.
        Vehicle(truck, 30).canControl = true;
        truck.AddComponent<TruckAni>();
        // This stays disabled until something enables it; it then fills the bed over its duration
        // and switches itself off.
        truck.AddComponent<FullTruckAnimation>().enabled = false;
        // ParkArea recognises a truck only by this child's name, ParkCube.
        Make("ParkCube", truck).AddComponent<Collider>();
        GameObject dump = Make("DumpArea", truck);
        dump.AddComponent<Collider>();
        // The collider, DumpTruckArea and PitArea share one object, so ToggleTransfer switches
        // this very collider and Show reads this fill.
        dump.AddComponent<DumpTruckArea>().pitArea = dump.AddComponent<PitArea>();
        return truck;
    }

    static GameObject Digger()
    {
        GameObject digger = Make("Digger1", null);
        RCCCarControllerV2 car = Vehicle(digger, 0);
        digger.AddComponent<DiggerPartyBus>();
        DiggerControl control = digger.AddComponent<DiggerControl>();
        JointItemSequenceAction arm = Make("Arm", digger).AddComponent<JointItemSequenceAction>();
        arm.receiver = digger;
        // The arm messages go to the digger 0, 2, 4 and 5 seconds after the sequence begins.
        arm.stepTimes = new float[] { 0, 2, 4, 5 };
        arm.stepMessages = new[] { "animationStart", "startParti", "endParti", "animationComplete" };
        // Both arm actions point at the same sequence object.
        control.leftSequenceAction = arm;
        control.rightSequenceAction = arm;
        control.groundArea = Make("GroundHeap", digger).AddComponent<PitArea>();
        control.particle = Make("DigParticle", digger, 0, 0, false);
        control.particle.AddComponent<ParticleSystem>();
        control.particle.AddComponent<ParticleChange>();
        DiggerWheelContral wheels = digger.AddComponent<DiggerWheelContral>();
        wheels.rcccar = car;
        // Each track gets its own material, whose texture offset Show prints.
        wheels.leftLvdais = new Material();
        wheels.rightLvdais = new Material();
        WaterTrigger water = Make("WaterFront", digger).AddComponent<WaterTrigger>();
        water.waterWave = water.gameObject.AddComponent<ParticleSystem>();
        // Show reads the first entry of each of these lists.
        wheels.particles = new List<WaterTrigger> { water };
        wheels.sandparticles = new List<ParticleSystem> { Make("Sand", digger).AddComponent<ParticleSystem>() };
        return digger;
    }

    static GameObject Loader()
    {
        GameObject loader = Make("Loader1", null);
        Vehicle(loader, 0);
        // The loader reuses DiggerPartyBus, named Loader1.
        loader.AddComponent<DiggerPartyBus>().CarName = "Loader1";
        loader.AddComponent<SnowClearer>();
        loader.AddComponent<LoaderAutoLoad>();
        GameObject shovel = Make("Shovel", loader);
        // The shovel holds LoaderArea and its PitArea; Show finds it through
        // GetComponentInChildren.
        shovel.AddComponent<LoaderArea>().pitArea = shovel.AddComponent<PitArea>();
        return loader;
    }
}
