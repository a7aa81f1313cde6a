// What the screen shows, as play's show command prints it.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Show
{
    public static void Print()
    {
        Console.WriteLine("scene " + Application.loadedLevelName + ", time scale " + TimeManager.scale);
        CarParkGameRule rule = CarParkGameRule.single;
        // Without a rule, only the scene line and the money line are printed.
        if (rule != null)
        {
            CarParkUICtrl ui = rule.uiCtrl;
            // Driven names the first vehicle that is present and controllable, checking truck,
            // digger and loader in that order; the camera target's parent is the vehicle carrying
            // it.
            Console.WriteLine("time " + rule.time.ToString("0.00") + (rule.EditorLevel ? " (editor)" : "") + ", driven: "
                + Driven(rule.userCar, rule.userDigger, rule.userLoader) + ", camera " + rule.followCamera.current?.name
                + (rule.followCamera.target == null ? "" : " on " + rule.followCamera.target.parent.name));
            Console.WriteLine("info \"" + ui.infoText.text + "\", goods \"" + ui.goodsText.text + "\", missions \""
                + ui.missionInfo.GetComponent<Text>().text + "\", panels:" + Active(ui.failPanel, ui.winPanel, ui.pausePanel)
                + ", controls:" + Active(ui.controlRoots, ui.loaderSlider, ui.shovel, ui.crank, ui.CrankDown));
            // The fade alpha reads 0 when clear and 1 when fully dark.
            Console.WriteLine("cover " + rule.startBlack.gameObject.activeSelf + ", fade " + GameObject.Find("Fade").GetComponent<Image>().color.a
                + ", unload button " + rule.unloadBtn.gameObject.activeSelf + (rule.unloadBtn.interactable ? "" : " (disabled)")
                + ", win texts: " + string.Join(" ", ui.winTexts.Select(text => text.text)) + ", shown:"
                + string.Concat(GameObject.all.Where(g => g.GetComponent<UITween>()?.isShow == true).Select(g => " " + g.name)));
            // The aim mirrors the choice MissionArrow.Update makes: target in loader mode,
            // lookTarget otherwise.
            MissionArrow arrow = rule.arrow;
            Transform aim = arrow.isloaderTarget ? arrow.target : arrow.lookTarget;
            // Only red and green are named, and any other colour prints as its components; the
            // mission node shown is the first active one in join order.
            Console.WriteLine("arrow -> " + (aim == null ? "none" : aim.name) + " " + (arrow.color == Color.red ? "red" : arrow.color == Color.green ? "green" : arrow.color.ToString())
                + ", mission node: " + (rule.ingameMission.nodes.Find(node => node.isActive)?.name ?? "none"));
            Vehicle(rule.userCar);
            Vehicle(rule.userDigger);
            Vehicle(rule.userLoader);
        }
        // Levels 1 to 3 are listed with their stars and unlock state from the shared level
        // records.
        Console.WriteLine("money " + global::Main.Sington().GetUserData().money + ", now level " + global::Main.Sington().GetUserData().nowlevel
            + string.Concat(Enumerable.Range(1, 3).Select(n => global::Main.Sington().GetNowLevelData(n))
                .Select((data, i) => "; level " + (i + 1) + ": " + data.nowStars + " stars" + (data.isunlcok ? ", unlocked" : ""))));
    }

    static string Driven(params RCCCarControllerV2[] vehicles)
    {
        // Null entries are skipped, and with no controllable vehicle the result is none.
        return vehicles.FirstOrDefault(car => car != null && car.canControl)?.name ?? "none";
    }

    static string Active(params GameObject[] objects)
    {
        // This uses activeInHierarchy, so a control under a hidden parent is left out.
        return string.Concat(objects.Where(g => g.activeInHierarchy).Select(g => " " + g.name));
    }

    static void Vehicle(RCCCarControllerV2 car)
    {
        if (car == null)
        {
            return;
        }
        // frozen appears whenever the rigidbody has any constraint set.
        string text = car.name + " at " + car.transform.position + " angles " + car.transform.eulerAngles
            + ", speed " + car.speed + ", steer " + car.steerAngle + ", max speed " + car.maxspeed
            + (car.GetComponent<Rigidbody>().constraints == RigidbodyConstraints.None ? "" : ", frozen");
        // Only trucks have a DumpTruckArea, and tipped follows TruckAni.isOpen.
        DumpTruckArea dump = car.GetComponentInChildren<DumpTruckArea>();
        if (dump != null)
        {
            text += ", bed " + dump.pitArea.fill + (car.GetComponent<TruckAni>().isOpen ? " tipped" : "");
        }
        // Only the digger has DiggerControl; the track, wave and sand entries rely on the parts
        // that Prefabs.Digger builds.
        DiggerControl digger = car.GetComponent<DiggerControl>();
        if (digger != null)
        {
            DiggerWheelContral wheels = car.GetComponent<DiggerWheelContral>();
            text += ", heap " + digger.groundArea.fill + ", tracks " + wheels.leftLvdais.mainTextureOffset + " " + wheels.rightLvdais.mainTextureOffset
                + ", waves " + wheels.particles[0].waterWave.isPlaying + ", sand " + wheels.sandparticles[0].gameObject.activeSelf
                + ", dig particle " + (digger.particle.activeSelf ? "size " + digger.particle.GetComponent<ParticleSystem>().startSize : "hidden");
        }
        // Only the loader has a LoaderArea under it.
        LoaderArea shovel = car.GetComponentInChildren<LoaderArea>();
        if (shovel != null)
        {
            text += ", shovel " + shovel.pitArea.fill;
        }
        Console.WriteLine(text);
    }
}
