/*
 * Plays the level through the Game harness. Each test starts play, sends commands such as wait,
 * press, enter, exit, axis and post, then checks scene objects, the game rule, the time scale and
 * lines in the captured log. Assertions placed between waits pin down when each step happens, so
 * changing a delay in play means moving a wait here.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// One test for each job of the scene, run through play as its user runs it.
public class JobTests
{
    [Fact]
    public void LevelStartsWithItsVehiclesCoverAndTip()
    {
        Game game = new Game().Run("wait 0.2");
        // The stubbed ads and audio only print lines, so their effects are checked in the log
        // text.
        Assert.Contains("Ad InterstitialHouseAd", game.Log);
        Assert.Contains("Playlist InGame", game.Log);
        Assert.Equal("Level1", game.Rule.levelObjectParent.name);
        // Any of truck1 to truck4 passes, and the anchors reject longer names.
        Assert.Matches("^truck[1-4]$", game.Rule.userCar.name);
        Assert.Equal("Digger1", game.Rule.userDigger.name);
        // The upper bound 180 is the starting value; the lower bound allows for the countdown
        // during the first wait.
        Assert.InRange(game.Rule.time, 179.7f, 180f);
        Assert.Equal("Camera1", game.Rule.followCamera.current.name);
        Assert.True(game.Rule.startBlack.gameObject.activeSelf);
        game.Run("wait 3");
        Assert.False(game.Rule.startBlack.gameObject.activeSelf);
        Assert.DoesNotContain("Show LevelTip1_9", game.Log);
        game.Run("wait 5");
        // Assert.Single requires exactly one showing of the tip between 3.2 s and 8.2 s, so a tip
        // that repeats fails too.
        Assert.Single(Regex.Matches(game.Log, "Show LevelTip1_9"));
    }

    [Fact]
    public void TimeFallsOnlyWhileDrivenAndRunsOut()
    {
        Game game = new Game().Run("wait 0.2", "press SetVehicleFreeze", "wait 1");
        // Had the clock kept running through the frozen second, it would be below 179.7. The upper
        // bound 179.9 shows that it did run before the freeze.
        Assert.InRange(game.Rule.time, 179.7f, 179.9f);
        game.Run("press ChangeToTruck");
        // Setting the time straight to 0.5 while the truck is driven lets the next 0.6 s run it
        // out.
        game.Rule.time = 0.5f;
        game.Run("wait 0.6");
        Assert.Equal("Time Out!", game.Rule.uiCtrl.infoText.text);
        Assert.Contains("Sound TimeOut", game.Log);
        // The fail panel lags the message: it is hidden at once and shown 1.1 s later, with the
        // game then paused at scale 0.
        Assert.False(game.Rule.uiCtrl.failPanel.activeSelf);
        game.Run("wait 1.1");
        Assert.True(game.Rule.uiCtrl.failPanel.activeSelf);
        Assert.Equal(0, TimeManager.scale);
    }

    [Fact]
    public void ArrowPointsAtMainThenOtherTarget()
    {
        Game game = new Game().Run("wait 1.2");
        Assert.Equal("GuidePoint1", game.Rule.arrow.lookTarget.name);
        // Main targets are marked green and the other target red.
        Assert.Equal(Color.green, game.Rule.arrow.color);
        game.Run("enter GuidePoint1 ParkCube", "press ChangeToLookOther", "wait 1");
        Assert.Equal("GuidePoint2", game.Rule.arrow.lookTarget.name);
        Assert.Equal(Color.red, game.Rule.arrow.color);
        game.Run("enter GuidePoint2 ParkCube", "wait 2");
        // Finishing the other point returns the arrow to a main target, DiggerPark, in green.
        Assert.Equal("DiggerPark", game.Rule.arrow.lookTarget.name);
        Assert.Equal(Color.green, game.Rule.arrow.color);
    }

    [Fact]
    public void VehiclesStandAtTheirNodes()
    {
        Game game = new Game().Run("wait 0.1");
        Assert.Equal(game.Node<Transform>("TruckStart").position, game.Rule.userCar.transform.position);
        Assert.Equal(new Vector3(0, 90, 0), game.Rule.userCar.transform.eulerAngles);
        Assert.Equal(game.Node<Transform>("DiggerStart").position, game.Rule.userDigger.transform.position);
        Assert.Equal(new Vector3(0, 180, 0), game.Rule.userDigger.transform.eulerAngles);
    }

    [Fact]
    public void GuidePointCompletesOnlyForTheParkCube()
    {
        Game game = new Game().Run("wait 0.2", "enter GuidePoint1 Good1");
        GuidePointNode point = game.Node<GuidePointNode>("GuidePoint1");
        // Only the ParkCube completes a point; another object entering leaves it active.
        Assert.True(point.isActive);
        game.Run("enter GuidePoint1 ParkCube");
        Assert.False(point.isActive);
        // Completion takes the point out of the main targets and activates the next one.
        Assert.DoesNotContain(point.transform, game.Rule.ingameMission.mainTarget);
        Assert.True(game.Node<GuidePointNode>("GuidePoint2").isActive);
    }

    [Fact]
    public void DiggerLoadsTheTruck()
    {
        Game game = new Game().Run(Game.ToDiggerBay).Run("wait 0.1");
        // Timeline from arrival in the bay: controls hidden at 0.1 s, camera on UnLoadObject at
        // 1.6 s, pit partly filled at 3.1 s, loading done at 5.3 s.
        Assert.False(game.Rule.uiCtrl.controlRoots.activeSelf);
        Assert.False(game.Rule.userCar.canControl);
        game.Run("wait 1.5");
        Assert.Equal("UnLoadObject", game.Rule.followCamera.current.name);
        // The digger's ground area goes from 1 to 0 while the truck's pit goes to 1, which shows
        // the load moving across.
        Assert.Equal(1, game.Rule.userDigger.GetComponent<DiggerControl>().groundArea.fill);
        game.Run("wait 1.5");
        Assert.InRange(game.Rule.userDumpArea.pitArea.fill, 0.1f, 0.9f);
        game.Run("wait 2.2");
        Assert.Equal(1, game.Rule.userDumpArea.pitArea.fill);
        Assert.Equal(0, game.Rule.userDigger.GetComponent<DiggerControl>().groundArea.fill);
        // Afterwards the digger is driven again, its park point is spent, and the change back to
        // the truck is open.
        Assert.True(game.Rule.userDigger.canControl);
        Assert.True(game.Rule.uiCtrl.controlRoots.activeSelf);
        Assert.False(game.Node<ParkNode>("DiggerPark").isActive);
        Assert.True(game.Node<ChangeVehicle>("ToTruck").isActive);
    }

    [Fact]
    public void ChangeVehicleHandsBackTheTruck()
    {
        Game game = new Game().Run(Game.ToDiggerBay).Run("wait 5.5");
        // Handing back the truck is timed: not yet done at 5.5 s after arrival, done by 6.5 s.
        Assert.False(game.Rule.userCar.canControl);
        game.Run("wait 1");
        Assert.True(game.Rule.userCar.canControl);
        Assert.False(game.Rule.userDigger.canControl);
        Assert.False(game.Rule.uiCtrl.shovel.activeSelf || game.Rule.uiCtrl.crank.activeSelf);
        // A nonzero alpha on the Fade image shows that a fade was started.
        Assert.True(GameObject.Find("Fade").GetComponent<Image>().color.a > 0);
        Assert.True(game.Node<ParkNode>("FinalPark").isActive);
    }

    [Fact]
    public void UnloadingWinsTheLevel()
    {
        Game game = new Game().Run(Game.ToDiggerBay).Run("wait 7", "enter FinalBay ParkCube", "wait 0.1");
        // Entering the final bay shows the unload button and takes the truck out of the driver's
        // control.
        Assert.True(game.Rule.unloadBtn.gameObject.activeSelf);
        Assert.False(game.Rule.userCar.canControl);
        game.Run("press PressUnloadBtn");
        // Pressing unload switches to Camera5 and disables the button.
        Assert.Equal("Camera5", game.Rule.followCamera.current.name);
        Assert.False(game.Rule.unloadBtn.interactable);
        game.Run("wait 2.1");
        Assert.Equal(0, game.Rule.userDumpArea.pitArea.fill);
        Assert.Equal("1", game.Rule.uiCtrl.missionInfo.GetComponent<Text>().text);
        Assert.Contains("Sound LevelComplete", game.Log);
        Assert.Equal(0.5f, TimeManager.scale);
        game.Run("wait 2");
        // The cast truncates, so 152.7 seconds left counts as 152.
        int secondsLeft = (int)game.Rule.time;
        Assert.True(game.Rule.uiCtrl.winPanel.activeSelf);
        Assert.True(game.Tween("Star3"));
        // The reward is 150 plus 2 for each whole second left; with 152 left, 150 + 304 = 454.
        Assert.Equal(3 * 50 + 2 * secondsLeft, global::Main.Sington().GetUserData().money);
        Assert.True(global::Main.Sington().GetNowLevelData(2).isunlcok);
        game.Run("wait 2.5");
        Assert.True(game.Tween("wininfo"));
        // The stubbed rating prompt calls back at once, so winOver is already shown in the same
        // step.
        Assert.Contains("Rating prompt for level 1", game.Log);
        Assert.True(game.Tween("winOver"));
    }

    [Fact]
    public void CameraStepsAndFollowsTheDrivenVehicle()
    {
        Game game = new Game().Run("wait 0.2", "press CameraNextChange");
        // One camera step from Camera1 leads to the truck's first-person view.
        Assert.Equal("TruckFirstPerson", game.Rule.followCamera.current.name);
        game.Run("press ChangeToDigger", "wait 0.1");
        Transform target = game.Rule.userDigger.transform.FindChild("CameraTarget");
        Assert.Equal(target, game.Rule.followCamera.target);
        // Driving the digger moves the follow target to its CameraTarget child. SmoothFollow's
        // LateUpdate then places the camera at that point plus the view's offset.
        Assert.Equal(target.position + game.Rule.followCamera.current.offset, game.Rule.followCamera.transform.position);
    }

    [Fact]
    public void PauseStopsTimeUntilHidden()
    {
        Game game = new Game().Run("wait 0.2", "press ShowPause");
        Assert.Equal(0, TimeManager.scale);
        Assert.True(game.Rule.uiCtrl.pausePanel.activeSelf);
        game.Run("press HidePause");
        Assert.Equal(1, TimeManager.scale);
        Assert.False(game.Rule.uiCtrl.pausePanel.activeSelf);
    }

    [Theory]
    [InlineData("OnMenu", "Cover")]
    [InlineData("OnLevelSelect", "Garage")]
    [InlineData("OnReset", "Game")]
    public void LeavingGoesThroughLoading(string button, string scene)
    {
        Game game = new Game().Run("wait 0.2", "press ShowPause", "press " + button);
        // Each exit loads Loading first, with the time scale back at 1 even though pause set it to
        // 0. The named scene follows 0.1 s later.
        Assert.Equal("Loading", Application.loadedLevelName);
        Assert.Equal(1, TimeManager.scale);
        game.Run("wait 0.1");
        Assert.Equal(scene, Application.loadedLevelName);
    }

    [Fact]
    public void CrashFailsTheLevel()
    {
        Game game = new Game().Run("wait 0.2", "press CarDead");
        // The camera still shows Camera1 right after the crash and switches to Dead within 0.1 s,
        // while time slows to half speed.
        Assert.Equal("Camera1", game.Rule.followCamera.current.name);
        game.Run("wait 0.1");
        Assert.Equal("Dead", game.Rule.followCamera.current.name);
        Assert.False(game.Rule.userCar.canControl);
        Assert.Equal(0.5f, TimeManager.scale);
        game.Run("wait 3.1");
        // The message comes 3.2 s after the crash and the fail panel 2.1 s after that.
        Assert.Equal("Your vehicle crashed!", game.Rule.uiCtrl.infoText.text);
        Assert.False(game.Rule.uiCtrl.failPanel.activeSelf);
        game.Run("wait 2.1");
        Assert.True(game.Rule.uiCtrl.failPanel.activeSelf);
    }

    [Fact]
    public void LosingAllGoodsFailsTheLevel()
    {
        Game game = new Game().Run("wait 0.2", "exit GoodTriger Good1");
        // Losing one of the three goods drops the text to 2 t, with the leading space part of the
        // expected text.
        Assert.Equal(" 2 t", game.Rule.uiCtrl.goodsText.text);
        game.Run("exit GoodTriger Good2", "exit GoodTriger Good3", "wait 1.6");
        // Once the last good is gone, the message shows within 1.6 s and the fail panel 2.1 s
        // later.
        Assert.Equal("All the goods lost!", game.Rule.uiCtrl.infoText.text);
        game.Run("wait 2.1");
        Assert.True(game.Rule.uiCtrl.failPanel.activeSelf);
    }

    [Fact]
    public void TracksScrollAndParticlesFollowTheWater()
    {
        // The stub vehicle controller gives speed as the axis's size times maxspeed, with no sign;
        // the signed axis goes into the front-left wheel's rpm.
        Game game = new Game().Run("wait 0.2", "press ChangeToDigger", "axis Vertical 1", "wait 0.1");
        DiggerWheelContral wheels = game.Rule.userDigger.GetComponent<DiggerWheelContral>();
        // Driving forward scrolls the track texture down in y, and reversing scrolls it up.
        Assert.True(wheels.leftLvdais.mainTextureOffset.y < 0);
        game.Run("axis Vertical -1", "wait 0.2");
        Assert.True(wheels.leftLvdais.mainTextureOffset.y > 0);
        game.Run("axis Horizontal 1", "wait 0.1");
        // Turning makes the two tracks scroll equally in opposite directions.
        Assert.Equal(-wheels.leftLvdais.mainTextureOffset.y, wheels.rightLvdais.mainTextureOffset.y);
        game.Run("enter WaterFront Water", "wait 0.1");
        // In water the wave particles play and the sand particles are hidden. Once out of the
        // water and moving even slightly, the sand shows again.
        Assert.True(wheels.particles[0].waterWave.isPlaying);
        Assert.False(wheels.sandparticles[0].gameObject.activeSelf);
        game.Run("exit WaterFront Water", "axis Vertical 0.005", "wait 0.1");
        Assert.True(wheels.sandparticles[0].gameObject.activeSelf);
    }

    [Fact]
    public void DigParticleShrinksThenHides()
    {
        Game game = new Game().Run(Game.ToDiggerBay).Run("wait 2.1");
        GameObject particle = game.Rule.userDigger.GetComponent<DiggerControl>().particle;
        game.Run("wait 2");
        // At 4.1 s after arrival the particle's size is between 0.4 and 0.6, and by 6.2 s the
        // particle is hidden.
        Assert.InRange(particle.GetComponent<ParticleSystem>().startSize, 0.4f, 0.6f);
        game.Run("wait 2.1");
        Assert.False(particle.activeSelf);
    }

    [Fact]
    public void DiggerTakesItsHandlingFromTheData()
    {
        Game game = new Game().Run("wait 0.1");
        // The test name ties these numbers to the game's data, so a change there has to be
        // mirrored here.
        Assert.Equal(30, game.Rule.userDigger.steerAngle);
        Assert.Equal(15, game.Rule.userDigger.maxspeed);
    }

    [Fact]
    public void LoaderClearsLoadsAndUnloads()
    {
        Game game = new Game("--car", "Loader1").Run("wait 0.2", "press InstantiateLoader");
        CarParkUICtrl ui = game.Rule.uiCtrl;
        // The --car Loader1 argument makes the loader available. Once placed, the loader takes
        // control from the truck and its slider shows.
        Assert.True(game.Rule.userLoader.canControl && !game.Rule.userCar.canControl && ui.loaderSlider.activeSelf);
        game.Run("post LoaderClearMissionOver");
        // Clearing fills the shovel, shows the shovel mask tween, hides the slider and enables the
        // dump area's collider.
        Assert.True(game.Rule.loaderSnowClearer.shovelFull && game.Tween("ShovelSliderMask") && !ui.loaderSlider.activeSelf);
        Assert.True(game.Rule.userDumpArea.GetComponent<Collider>().enabled);
        game.Run("press LoaderBeginUnloadMission");
        Assert.False(game.Rule.userLoader.canControl || ui.controlRoots.activeSelf || !ui.shovel.activeSelf);
        game.Run("post LoaderUnloadMissionOver");
        // Unloading empties the shovel, returns control, shows the crank and disables the dump
        // collider again.
        Assert.True(game.Rule.userLoader.canControl && ui.crank.activeSelf && !game.Rule.loaderSnowClearer.shovelFull);
        Assert.False(game.Rule.userDumpArea.GetComponent<Collider>().enabled);
        game.Run("post LoaderBeginStone");
        // Starting stone loading sets the crank slider to 1 and hides the crank-down control.
        Assert.True(ui.crankSlider.value == 1 && !ui.CrankDown.activeSelf);
        game.Run("post EndLoaderLoad");
        // After loading, the arrow points at the truck from the loader's position; HideArrow then
        // clears the loader-target flag.
        Assert.Equal(game.Rule.userCar.transform, game.Rule.arrow.target);
        Assert.Equal(game.Rule.userLoader.transform.position, game.Rule.arrow.transform.position);
        game.Run("post HideArrow");
        Assert.False(game.Rule.arrow.isloaderTarget);
        game.Run("press ChangeToTruck", "post ChangeVehicle");
        // Switching to the truck and then posting ChangeVehicle hands control back to the loader.
        Assert.True(game.Rule.userLoader.canControl && !game.Rule.userCar.canControl && ui.loaderSlider.activeSelf);
    }

    [Fact]
    public void OtherNoticesDoWhatTheyName()
    {
        Game game = new Game().Run("wait 0.2", "post ParkComplete");
        // ParkComplete switches to Camera2 and sets constraints on the truck's rigidbody.
        Assert.Equal("Camera2", game.Rule.followCamera.current.name);
        Assert.NotEqual(RigidbodyConstraints.None, game.Rule.userCar.GetComponent<Rigidbody>().constraints);
        game.Run("post BusPeopleGoInOver");
        Assert.True(game.Rule.userCar.canControl);
        Assert.Equal(-1, game.Rule.missionCount);
        game.Run("post TransmissionMove", "exit GoodTriger Good1");
        Assert.True(TransmissionControl.GetInstance().inMoving);
        Assert.Equal("Exit", game.Rule.arrow.target.name);
        // Once moving, a lost good sends the arrow to Exit and blanks the goods text instead of
        // showing a count.
        Assert.Equal("", game.Rule.uiCtrl.goodsText.text);
        game.Run("post UnloadOres", "post AddGoodMass", "post UnloadThings", "wait 0.6");
        // The regex requires the ore-clearing line to be followed, across only whitespace, by the
        // Show notification line.
        Assert.Matches("DestroyOreInstances\\s+Notification Show", game.Log);
        Assert.Equal(0.1f, game.Rule.nowGoodsMass);
        Assert.True(game.Rule.unloadBtn.gameObject.activeSelf);
        // The tip handler is called directly with a notification named Star2, which shows the
        // tween of that name.
        game.Rule.OnTipButtonClick(new NotificationCenter.Notification { name = "Star2" });
        Assert.True(game.Tween("Star2"));
    }

    [Fact]
    public void CheckHidesTipsWhileTheLoaderIsDriven()
    {
        Game game = new Game("--car", "Loader1").Run("wait 0.2", "press InstantiateLoader", "press Check");
        // Check, pressed while the loader is driven, posts hideTips, which shows up here as a log
        // line.
        Assert.Contains("Notification hideTips", game.Log);
    }

    [Fact]
    public void NodesExportTheirKindPositionAndValues()
    {
        Game game = new Game().Run("wait 0.2");
        ParkNode park = game.Node<ParkNode>("DiggerPark");
        park.GetExData();
        // Exported data names the node's kind and position along with its own flags.
        Assert.Equal("ParkNode", park.exData["kind"]);
        Assert.Equal(park.transform.position, park.exData["position"]);
        Assert.Equal(true, park.exData["isChangeFullTruck"]);
        Assert.Equal(false, park.exData["isFinalPoint"]);
        game.Node<GuidePointNode>("GuidePoint2").GetExData();
        Assert.Equal(true, game.Node<GuidePointNode>("GuidePoint2").exData["isOther"]);
        game.Node<ChangeVehicle>("ToTruck").GetExData();
        Assert.Equal(true, game.Node<ChangeVehicle>("ToTruck").exData["isTruck"]);
        SetCarPositionNode start = game.Node<SetCarPositionNode>("TruckStart");
        start.GetExData();
        // Assert.Equal on arrays checks order too, so the keys must come out in exactly this
        // order.
        Assert.Equal(new[] { "kind", "position", "isLoader", "isTruck", "isDigger" }, start.exData.Keys.ToArray());
        park.getTruckPosition();
        Assert.True(park.truckPosition.activeSelf);
    }
}
