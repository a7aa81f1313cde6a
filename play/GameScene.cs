// The host's game scene: the objects and the fields that the scene file would set.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static class GameScene
{
    // Set by --editor: the level editor's scene.
    public static bool editor;

    public static void Build()
    {
        // Make with no parent returns an inactive object, so nothing under root wakes until root
        // is activated at the end, after every reference below has been wired.
        GameObject root = Prefabs.Make("GameScene", null);
        SmoothFollow camera = Prefabs.Make("Camera", root).AddComponent<SmoothFollow>();
        // Each name becomes one camera view. Names ending in FirstPerson get the close offset (0,
        // 2, 0) and the rest get the chase offset (0, 5, -10), so TruckFirstPerson sits 2 units up
        // while Camera3 sits 5 up and 10 back.
        foreach (string view in new[] { "Camera1", "Camera2", "Camera3", "Camera5", "UnLoadObject", "Dead", "TruckFirstPerson", "DiggerFirstPerson" })
        {
            bool firstPerson = view.EndsWith("FirstPerson");
            camera.views.Add(new SmoothFollowData { name = view, isFirstPerson = firstPerson, offset = firstPerson ? new Vector3(0, 2, 0) : new Vector3(0, 5, -10) });
        }

        GameObject hud = Prefabs.Make("HUD", root);
        CarParkUICtrl ui = hud.AddComponent<CarParkUICtrl>();
        ui.controlRoots = Prefabs.Make("ControlRoots", hud);
        ui.infoText = Prefabs.Make("Info", hud).AddComponent<Text>();
        ui.goodsText = Prefabs.Make("Goods", hud).AddComponent<Text>();
        GameObject missions = Prefabs.Make("MissionInfo", hud);
        // The Text goes on first because MissionInfo.FreshInfo writes through GetComponent<Text>
        // on this same object.
        missions.AddComponent<Text>();
        ui.missionInfo = missions.AddComponent<MissionInfo>();
        // The three panels start hidden, and CarParkUICtrl's open and close methods toggle them.
        ui.failPanel = Prefabs.Make("FailPanel", hud, 0, 0, false);
        ui.winPanel = Prefabs.Make("WinPanel", hud, 0, 0, false);
        ui.pausePanel = Prefabs.Make("PausePanel", hud, 0, 0, false);
        // There are exactly six, since SetWinInfo writes indices 0 to 5.
        ui.winTexts = new Text[6];
        for (int i = 0; i < 6; i++)
        {
            ui.winTexts[i] = Prefabs.Make("WinText" + i, ui.winPanel).AddComponent<Text>();
        }
        ui.loaderSlider = Prefabs.Make("LoaderSlider", hud, 0, 0, false);
        ui.shovel = Prefabs.Make("ShovelControl", ui.loaderSlider);
        ui.crank = Prefabs.Make("CrankControl", ui.loaderSlider);
        ui.CrankDown = Prefabs.Make("CrankDown", ui.crank);
        ui.crankSlider = Prefabs.Make("CrankSlider", ui.crank).AddComponent<Slider>();
        // These objects are reached only by name and carry just a UITween; Show lists each one
        // whose tween reports isShow.
        foreach (string tween in new[] { "Star1", "Star2", "Star3", "wininfo", "winOver", "ShovelSliderMask" })
        {
            Prefabs.Make(tween, hud).AddComponent<UITween>();
        }
        // The start cover is opaque black, while Fade begins fully transparent for FadeEffect to
        // darken.
        Image startBlack = Prefabs.Make("StartBlack", hud).AddComponent<Image>();
        startBlack.color = new Color(0, 0, 0, 1);
        GameObject unload = Prefabs.Make("UnLoadff", hud);
        unload.AddComponent<UITween>();
        Image fade = Prefabs.Make("Fade", hud).AddComponent<Image>();
        fade.color = new Color(0, 0, 0, 0);
        fade.gameObject.AddComponent<FadeEffect>();

        GameObject arrowCube = Prefabs.Make("ArrowCube", root);
        ArrowTriger arrowTrigger = arrowCube.AddComponent<ArrowTriger>();
        // The exit sits 300 units along z, and ChangeTargetToExit points the arrow at it.
        arrowTrigger.exit = Prefabs.Make("Exit", root, 0, 300).transform;
        GoodTriger goods = Prefabs.Make("GoodTriger", root).AddComponent<GoodTriger>();
        // Three goods start counted, one per Good object below; GoodTriger adds or removes one as
        // each enters or leaves its trigger.
        goods.totleGoods = 3;
        for (int i = 1; i <= 3; i++)
        {
            Prefabs.Make("Good" + i, root).tag = "Good";
        }
        Prefabs.Make("Water", root).tag = "Water";

        CarParkGameRule rule = Prefabs.Make("GameRule", root).AddComponent<CarParkGameRule>();
        rule.followCamera = camera;
        rule.cameraList = new[] { "Camera1", "TruckFirstPerson", "Camera3", "DiggerFirstPerson", "NoSuchView" };
        rule.uiCtrl = ui;
        rule.startBlack = startBlack;
        rule.unloadBtn = unload.AddComponent<Button>();
        rule.ingameMission = Prefabs.Make("InGameMission", root).AddComponent<InGameMission>();
        rule.arrow = Prefabs.Make("Arrow", arrowCube).AddComponent<MissionArrow>();
        rule.arrowTrigger = arrowTrigger;
        rule.finalPoint = Prefabs.Make("FinalPoint", root, 0, 200, false);
        // The editor flag from the command line decides whether the rule runs as the editor's
        // level.
        rule.EditorLevel = editor;
        // Each list has nine entries, all starting false.
        rule.hasShowLevelOneTipList = new List<bool>(new bool[9]);
        rule.hasShowLevelTwoTipList = new List<bool>(new bool[9]);
        // Activating root last wakes the behaviours of all active descendants together, with every
        // field already set.
        root.SetActive(true);
    }
}
