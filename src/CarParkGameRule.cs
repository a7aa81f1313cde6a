/*
 * Runs one level of a vehicle game: it builds the level, spawns the vehicles, counts down the
 * clock, switches control and camera between vehicles, and decides win or failure. Awake fades in
 * a black panel and then restores the game speed. Start registers notification observers, spawns
 * the level and vehicles, and picks the first camera view. From then on, most of the flow arrives
 * as NotificationCenter posts from other objects, such as goods changes, unload steps, a vehicle
 * leaving the area or the mission being complete. Every ending path sets TimeManager.scale and
 * schedules the fail or win UI through DOVirtual delayed calls.
 */
using UnityEngine;
using System.Collections.Generic;
using DarkTonic.MasterAudio;
using DG.Tweening;
using UnityEngine.UI;


public class CarParkGameRule : MonoBehaviour
{
    /// <summary>
    /// Camera rig whose named views are switched by ChangeCameraByName and cycled through
    /// cameraList.
    /// </summary>
    public SmoothFollow followCamera;

    public string loadObjectCameraViewName;

    public string unloadObjectCameraViewName;

    [HideInInspector]
    public GameObject player;

    //载货事物 卡车
    [HideInInspector]
    public RCCCarControllerV2 userCar;

    [HideInInspector]
    public MiniMapPoint userCarMapPoint;

    [HideInInspector]
    public DumpTruckArea userDumpArea;


    //铲车
    [HideInInspector]
    public RCCCarControllerV2 userLoader;

    [HideInInspector]
    public MiniMapPoint userLoaderMapPoint;

    [HideInInspector]
    public VehiclePositionAiControl userLoaderAi;

    [HideInInspector]
    public LoaderJointAnimator userJointAnimator;
    [HideInInspector]
    public LoaderAutoLoad loaderAutoLoad;
    [HideInInspector]
    public SnowClearer loaderSnowClearer;
    [HideInInspector]
    public LoaderArea loaderShovelArea;


    /// <summary>
    /// Names of the views that CameraNextChange cycles through; SetCameraView wraps back to 0 once
    /// the index reaches the array's length.
    /// </summary>
    public string[] cameraList;

    public CarParkUICtrl uiCtrl;

    //自动生成
    public int nowCameraIndex;

    /// <summary>
    /// Seconds left on the clock; Initialize_Start replaces the default with the level's data. On a
    /// win, what remains decides the stars and the time bonus.
    /// </summary>
    public float time = 100f;

    public float hp = 3f;

    public float nowGoodsMass;

    public int truckNum;

    public bool loaderIsTriggerTruck = false;
    public bool loaderIsEmpty = true;

    public bool isFinishAnimation;
    public float dumpTruckPitAreaClearDuration = 2f;
    public float roadSnowClearMaxHeighOffset = 0.2f;

    public RCCCarControllerV2 userDigger;
    public MiniMapPoint DiggerMapPoint;
    public bool isDiggerAnimationing = false;

    public bool isChangeFullTruck;

    public bool isFail;

    /// <summary>
    /// Raised by each finished dump-truck unload and lowered by each BusPeopleGoInOver; finalPoint
    /// is shown when a decrement lands on 0.
    /// </summary>
    public int missionCount = 0;
    public GameObject finalPoint;

    public bool EditorLevel = false;

    //载物数量
    public int nowGoods = 0;
    public float truckCloseDistance = 10.0f;

    public bool loadExcelData = false;
    public Text timeScale;


    public int currentLevelGoodsRation;



    /// <summary>
    /// One flag per tip index, used at position index - 1; each list needs at least as many entries
    /// as the highest tip index shown for its level.
    /// </summary>
    public List<bool> hasShowLevelOneTipList = new List<bool>();
    public List<bool> hasShowLevelTwoTipList = new List<bool>();


	public Button unloadBtn;

    public GameObject levelObjectParent;

    public LevelCreater_H levelCreator;

    public ManyPos manyPos;

    public GameObject EndFinalPointLoad;

    public GameObject targetLoadPosition;

    public GameObject targetUnLoadPosition;

    public ArrowTriger arrowTrigger;


    public Transform loaderStartPosition;

    public bool hasWin;

    public float currentDistance = 0;
    public Vector3 currentTruckDistance = Vector3.zero;

    public InGameMission ingameMission;

    public MissionArrow arrow;

    public bool arrowLookOther = false;


    ///新UI
    public static CarParkGameRule single;


    /// <summary>
    /// Reads the current level from the saved user data on each access, so it follows any change to
    /// nowlevel.
    /// </summary>
    public int level
    {
        get
        {
			return Main.Sington().GetUserData().nowlevel;
        }
    }

    public static CarParkGameRule instanse = null;

    public Image startBlack;


    public Button resetButton;

    public bool truckIsFull;

    public RecordPosition NowRecordpos;

    /// <summary>
    /// Vector3.zero means no reset position is set, so CanResetPosition refuses a reset at the
    /// origin.
    /// </summary>
    public Vector3 resetPosition = Vector3.zero;

    public Vector3 resetAngle = Vector3.zero;

    void Awake()
    {
        // The statics are set in Awake so that other scripts' Start methods can already reach this
        // instance.
        single = this;
        instanse = this;
		if (unloadBtn != null) {
			unloadBtn.gameObject.SetActive (false);
		}
        startBlack.gameObject.SetActive(true);
        // Fades the black cover to transparent over 3 seconds; its completion handler hides it and
        // sets the game speed to 1.
        startBlack.DOColor(new Color(0, 0, 0, 0), 3.0f)
            .OnComplete(BlackPanelChangeOver);
    }

	public void BlackPanelChangeOver(){
		startBlack.gameObject.SetActive (false);
		TimeManager.scale = 1.0f;
	}

    void Start()
    {

		// The ad call is wrapped so that an SDK failure is only logged and does not stop the level
		// from being set up below.
		try{
			SDKManager.Instance().ShowInterstitialAds(SDKManager.InterstitialAdsType.InterstitialHouseAd);
		}catch{
			Debug.Log ("插入广告 Error");
		}
        // Raises DOTween's capacity for tweeners and sequences to 1000 each before the level
        // starts creating delayed calls and tweens.
        DOTween.SetTweensCapacity(1000, 1000);

        // Observers are registered before the level is built, so posts made while the vehicles
        // spawn can already reach this object.
        DoAddObserver();

        Invoke("PlayMusic", 0.1f);

        Initialize_Start();

        uiCtrl.controlRoots.gameObject.SetActive(true);
    }


    //初始化开始能够预先加载的内容
    public void Initialize_Start()
    {
        // Both branches load the prefab "Level/Level<n>" for the current level. A normal level
        // takes its countdown from the level data. An editor level first initialises the mission
        // from that data and starts the clock at 1, which Update then counts up.
        if (!EditorLevel)
        {
            levelObjectParent = GameObject.Instantiate(Resources.Load("Level/Level" + Main.Sington().GetUserData().nowlevel)) as GameObject;
            time = Main.Sington().GetNowLevelData(level).Time;
        }
        else
        {
            //初始化任务
            ingameMission.InitData(Main.Sington().GetNowLevelData(Main.Sington().GetUserData().nowlevel));
            levelObjectParent = GameObject.Instantiate(Resources.Load("Level/Level" + level)) as GameObject;
            time = 1f;
        }

        // The truck must exist before the camera view is set, because SetCameraView and the arrow
        // refresh read userCar.
        InstantiateTruck();
        InstantiateDigger();

		followCamera.ChangeCameraByName (cameraList [nowCameraIndex]);

		// With the 1-second delay inside DelayShowTip, tip 9 of level 1 appears about 4 seconds
		// after setup.
		Invoke ("DelayShowTip", 3.0f);
    }

    public void Check()
    {
        if (userLoader.canControl)
        {
            NotificationCenter.DefaultCenter.PostNotification(this, "hideTips");
        }
    }

    public void DelayShowTip()
    {
        ShowLevelTip(1, 9, 1.0f);
    }



    //卡特的载具配置
    public void InstantiateDigger()
    {
        GameObject digger = GameObject.Instantiate(Resources.Load("Bus/" + Main.Sington().GetUserData().nowcar)) as GameObject;
        userDigger = digger.GetComponent<RCCCarControllerV2>();
        DiggerMapPoint = userDigger.GetComponent<MiniMapPoint>();
    }

    //卡车的载具配置
    public void InstantiateTruck()
    {
        // Random.Range with ints excludes the upper bound, so truckNum is 1 to 4 and loads one of
        // "Bus/truck1" to "Bus/truck4".
        truckNum = Random.Range(1, 5);
        GameObject vehicle = GameObject.Instantiate(Resources.Load("Bus/truck" + truckNum)) as GameObject;
        userCar = vehicle.GetComponent<RCCCarControllerV2>();
        userCarMapPoint = vehicle.GetComponent<MiniMapPoint>();
        userDumpArea = userCar.GetComponentInChildren<DumpTruckArea>();
        // A full truck starts with its load pit at 1.0 and an empty one at 0.0; transfer into the
        // dump area stays off until the loader finishes its clear mission.
        if (truckIsFull)
		userDumpArea.pitArea.FreshValue(1.0f);
		else 
			userDumpArea.pitArea.FreshValue(0.0f);
        userDumpArea.ToggleTransfer(false);

    }
    //铲车的载具配置
    public void InstantiateLoader()
    {
        // The loader uses the same prefab path as the digger, the player's chosen vehicle nowcar.
        GameObject loader = GameObject.Instantiate(Resources.Load("Bus/" + Main.Sington().GetUserData().nowcar)) as GameObject;
        userLoader = loader.GetComponent<RCCCarControllerV2>();
        loaderAutoLoad = loader.GetComponent<LoaderAutoLoad>();
        loaderSnowClearer = loader.GetComponent<SnowClearer>();
        // The snow clearer gets a reference back to this rule so that it can read the level's
        // settings.
        loaderSnowClearer.gameRule = this;
        loaderShovelArea = loader.GetComponentInChildren<LoaderArea>();

        //reset position
        loader.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 0);


        // Control moves from the truck to the new loader, and the loader slider UI is set up for
        // it.
        userLoader.canControl = true;
		userCar.canControl = false;
        userLoaderMapPoint = loader.GetComponent<MiniMapPoint>();

        uiCtrl.InitLoaderSlider();
        LoaderBeginClearMission(null);
    }

    //监听事件
    public void DoAddObserver()
    {
        //演出事件监听
        NotificationCenter.DefaultCenter.AddObserver(this, "ParkComplete");
        NotificationCenter.DefaultCenter.AddObserver(this, "BusPeopleGoInOver");
        NotificationCenter.DefaultCenter.AddObserver(this, "MissionComplete");
        NotificationCenter.DefaultCenter.AddObserver(this, "OutSide");
        NotificationCenter.DefaultCenter.AddObserver(this, "GoodChange");

        NotificationCenter.DefaultCenter.AddObserver(this, "TransmissionMove");
        NotificationCenter.DefaultCenter.AddObserver(this, "UnloadThings");
        NotificationCenter.DefaultCenter.AddObserver(this, "UnloadOres");
        NotificationCenter.DefaultCenter.AddObserver(this, "EndLoaderUnload");
        NotificationCenter.DefaultCenter.AddObserver(this, "EndLoaderLoad");
        NotificationCenter.DefaultCenter.AddObserver(this, "HideArrow");
        NotificationCenter.DefaultCenter.AddObserver(this, "AddGoodMass");
        NotificationCenter.DefaultCenter.AddObserver(this, ChangeVehicle);
        NotificationCenter.DefaultCenter.AddObserver(this, LoaderBeginClearMission);
        NotificationCenter.DefaultCenter.AddObserver(this, LoaderClearMissionOver);
        NotificationCenter.DefaultCenter.AddObserver(this, LoaderUnloadMissionOver);
        NotificationCenter.DefaultCenter.AddObserver(this, DumpTruckBeginUnloadMission);
        NotificationCenter.DefaultCenter.AddObserver(this, DumpTruckUnloadMissionOver);
        NotificationCenter.DefaultCenter.AddObserver(this, LoaderBeginStone);
        // Re-aims the mission arrow once per second, starting 0.1 seconds from now.
        InvokeRepeating("FreashLookTarget", 0.1f, 1.0f);
    }

    private void FreashLookTarget()
    {
        // Asks the mission for the nearest target from the truck's position, choosing between
        // other targets and the main one by arrowLookOther. When no other target remains, the
        // arrow goes back to the main one.
        arrow.lookTarget = ingameMission.GetNearestTarget(userCar.transform, arrowLookOther);
        if (arrowLookOther && arrow.lookTarget == null)
        {
            ChangeToLookMain();
        }
    }

    /// <summary>
    /// Red marks the arrow pointing at side targets and green marks the main target;
    /// FreashLookTarget reads the flag on its next pass.
    /// </summary>
    public void ChangeToLookOther()
    {
        arrow.ChangeColor(Color.red);
        arrowLookOther = true;
    }

    public void ChangeToLookMain()
    {
        arrow.ChangeColor(Color.green);
        arrowLookOther = false;
    }
    void SetCameraTarget(RCCCarControllerV2 carController)
    {
        // The camera follows the vehicle's child named "CameraTarget". Only the truck and digger
        // switch which minimap point is shown; for any other vehicle both stay as they were.
        followCamera.target = carController.transform.FindChild("CameraTarget");
        if (carController == userCar)
        {
            userCarMapPoint.enabled = true;
            DiggerMapPoint.enabled = false;

        }
        else if (carController == userDigger)
        {
            userCarMapPoint.enabled = false;
            DiggerMapPoint.enabled = true;
        }

        // Re-applies the current view index so first-person views that do not fit the new vehicle
        // are skipped.
        SetCameraView(nowCameraIndex);
    }
    public void TargetChangeOver()
    {
    }

    public bool fixTimeScaleofStartFlag = true;

    //对应index
    public void ShowLevelTip(int targetLevel, int index)
    {
        // A tip is shown only on its own level and only once: the first call marks its flag and
        // later calls return. A tip for any level other than 1 or 2 never shows. For example,
        // ShowLevelTip(1, 7) loads the prefab "LevelTip1_7".
        if (targetLevel != level)
            return;
        if (targetLevel == 1 && !hasShowLevelOneTipList[index - 1])
        {
            hasShowLevelOneTipList[index - 1] = true;
        }
        else if (targetLevel == 2 && !hasShowLevelTwoTipList[index - 1])
        {
            hasShowLevelTwoTipList[index - 1] = true;
        }
        else
        {
            return;
        }


        string tipPrefabName = "LevelTip" + targetLevel + "_" + index;
        Debug.Log("Show " + tipPrefabName);
		if (Main.Sington().GetUserData().nowlevel == targetLevel)
        {
            GameObject tip = GameObject.Instantiate(Resources.Load(tipPrefabName)) as GameObject;
            tip.name = tipPrefabName;
        }
    }

    public void ShowLevelTip(int targetLevel, int index, float delay)
    {
        // The delayed call does not ignore time scale, so the delay stretches or stops with the
        // game's time scale.
        DOVirtual.DelayedCall(delay, () =>
        {
            ShowLevelTip(targetLevel, index);
        }, false);
    }

    void PlayMusic()
    {
        MasterAudio.StartPlaylist("InGame");
    }

    public void FixTimeScaleofStart()
    {
        // A one-shot guard: the flag clears only after a paused start (scale 0) has been set back
        // to 1, and until then each call checks again.
        if (fixTimeScaleofStartFlag)
        {
            if (TimeManager.scale == 0)
            {
                TimeManager.scale = 1;
                fixTimeScaleofStartFlag = false;
            }
        }
    }

    void Update()
    {
        if (!EditorLevel)
        {
            // The countdown runs only while the truck or the digger can be driven and the level
            // is not won, so intros, unloading, frozen states and the win's delay do not use up
            // time. An editor level counts up instead and never times out.
            if (time > 0 && !hasWin && (userCar.canControl || userDigger.canControl))
            {
                // Time.deltaTime here is the raw frame time; the countdown does not read
                // TimeManager.scale.
                time -= Time.deltaTime;
            }
        }
        else
        {
            time += Time.deltaTime;
        }

        //判断时候失败
        if (time <= 0 && !isFail)
        {
            isFail = true;
            uiCtrl.ShowInfo("Time Out!");
            DOVirtual.DelayedCall(1.0f, ShowFail, true);
            MasterAudio.PlaySound("TimeOut");
        }
        // Called every frame, though the method has no body.
        ResetButtonState();
    }

    /// <summary>
    /// Pauses the game through TimeManager.scale before opening the fail panel.
    /// </summary>
    void ShowFail()
    {
		SDKManager.Instance().ShowInterstitialAds(SDKManager.InterstitialAdsType.InterstitialHouseAd);
        TimeManager.scale = 0;
        uiCtrl.OpenFail();
    }

    void ParkComplete(NotificationCenter.Notification note)
    {
        // Parking finished: switches to the fixed "Camera2" view and locks the truck in place.
        followCamera.ChangeCameraByName("Camera2");
        SetVehicleFreeze();
    }


    public void SetVehicleFreeze()
    {
        Debug.Log("SetVehicleFreeze" + Time.time);

        userCar.canControl = false;
        Rigidbody rigd = userCar.GetComponent<Rigidbody>();
        rigd.velocity = Vector3.zero;
        // Locking all six axes keeps the body from drifting or tipping after its velocity is
        // cleared; no method shown here releases these constraints.
        rigd.constraints = RigidbodyConstraints.FreezeRotationX
            | RigidbodyConstraints.FreezeRotationY
            | RigidbodyConstraints.FreezeRotationZ
            | RigidbodyConstraints.FreezePositionX
            | RigidbodyConstraints.FreezePositionY
            | RigidbodyConstraints.FreezePositionZ;
        userCar.speed = 0.0f;
    }

    void OutSide(NotificationCenter.Notification note)
    {
        followCamera.ChangeCameraByName("Dead");

        // Handles the vehicle leaving the area: a "Dead" camera, no control, half speed, and the
        // failure message after 1.5 seconds unless a failure has already begun.
        userCar.canControl = false;

        if (!isFail)
        {
            Invoke("ShowOutSideOver", 1.5f);
        }

        TimeManager.scale = 0.5f;

        // Lifting the centre of mass 5 units makes the truck top-heavy so it rolls over.
        userCar.GetComponent<Rigidbody>().centerOfMass = new Vector3(0, 5f, 0f);
        // isFail is set after the check above, so this failure also stops the timeout branch in
        // Update from firing.
        isFail = true;
    }

    void GoodChange(NotificationCenter.Notification note)
    {
        // The sender must be the GoodTriger, whose total is truncated to an int: 0.9 t counts as 0
        // and starts the lost-goods check, while the UI still shows " 0.9 t".
        nowGoods = (int)((GoodTriger)note.sender).totleGoods;
        uiCtrl.FreashGoodData(" " + ((GoodTriger)note.sender).totleGoods + " t");
        if (nowGoods == 0 && !isFail)
        {
            // The 1.5-second wait gives a brief drop to zero a chance to recover; ShowGoodLoseOver
            // checks nowGoods again before failing.
            Invoke("ShowGoodLoseOver", 1.5f);
        }
    }

    void ShowGoodLoseOver()
    {
        if (nowGoods == 0)
        {
            isFail = true;
            uiCtrl.ShowInfo("All the goods lost!");
            DOVirtual.DelayedCall(2.0f, ShowFail, true);
            MasterAudio.PlaySound("TimeOut");
        }
    }

	void ShowOutSideOver()
	{
		TimeManager.scale = 0.5f;
		uiCtrl.ShowInfo("Your vehicle crashed!");
		DOVirtual.DelayedCall (2.0f, ShowFail, true);
        MasterAudio.PlaySound("TimeOut");
	}

    void BusPeopleGoInOver(NotificationCenter.Notification note)
    {
        userCar.canControl = true;
        followCamera.ChangeCameraByName(cameraList[nowCameraIndex]);
        // For example, with missionCount at 1 after one finished unload, this decrement reaches 0
        // and shows the final point.
        missionCount--;
        if (missionCount == 0)
        {
            finalPoint.SetActive(true);
        }
    }


    public void LoaderBeginClearMission(NotificationCenter.Notification note)
    {
        if (missionCount != 0)
        {
        }
    }

    public void OnTipButtonClick(NotificationCenter.Notification note)
    {
        uiCtrl.OnTriggerTipEvent(note.name);
    }

    public void LoaderClearMissionOver(NotificationCenter.Notification note)
    {
        // The loader has filled its shovel: the shovel pit is shown as full, slider control is
        // turned off, and the truck's dump area starts accepting transfer.
        UITween.ShowTween("ShovelSliderMask");
        loaderShovelArea.pitArea.FreshValue(1.0f);
        loaderSnowClearer.shovelFull = true;
        uiCtrl.ToggleLoaderSliderControl(false);
        userDumpArea.ToggleTransfer(true);
        uiCtrl.ChangeToHide();
    }

    public void LoaderBeginUnloadMission(NotificationCenter.Notification note)
    {
        userLoader.canControl = false;
        uiCtrl.ToggleControlRoot(false);
        uiCtrl.ChangeToShovel();
        // Only on level 2, this shows the level-1 tip prefab 6 directly, outside ShowLevelTip's
        // once-only flags.
        if (level == 2)
        {
            DOVirtual.DelayedCall(1.0f, () =>
            {
                GameObject.Instantiate(Resources.Load("LevelTip1_6"));
            }, false);
        }
    }

    public void LoaderUnloadMissionOver(NotificationCenter.Notification note)
    {
        // Reverses LoaderClearMissionOver: controls come back, the shovel is marked empty and the
        // truck's dump area stops accepting transfer.
        uiCtrl.ToggleControlRoot(true);
        loaderSnowClearer.shovelFull = false;
        userLoader.canControl = true;
        ShowLevelTip(1, 7, 1.0f);
        userDumpArea.ToggleTransfer(false);
        uiCtrl.ChangeToCrank();
    }

    public void LoaderBeginStone(NotificationCenter.Notification note)
    {
        ShowLevelTip(1, 8, 1.0f);
        uiCtrl.CrankDown.SetActive(false);
        // Sets the crank slider to its end value of 1 and hides the crank-down control before the
        // crank and shovel directions are refreshed.
        uiCtrl.crankSlider.value = 1.0f;
        uiCtrl.freshCrankAndShovelDirection();
    }


    public void DumpTruckBeginUnloadMission(NotificationCenter.Notification note)
    {
        UnloadThings();
    }

    public bool unLoadOver;
    public void DumpTruckUnloadMissionOver(NotificationCenter.Notification note)
    {
        // Each finished unload raises missionCount, and the mission UI shows the new count.
        unLoadOver =  true;
        missionCount++;
        uiCtrl.missionInfo.FreshInfo(missionCount);
    }



    /////////////////车辆切换观察者方法///////////////
    #region change vehicle
    public void ChangeVehicle(NotificationCenter.Notification note)
    {
        // A null notification selects the truck; any posted notification selects the loader. Only
        // one of the two is left controllable.
        bool isTruck = note == null;

        userCar.canControl = isTruck;
        userLoader.canControl = !isTruck;
        SetCameraTarget(isTruck ? userCar : userLoader);
        uiCtrl.ToggleLoaderSliderControl(!isTruck);

        if (isTruck)
        {
            SetCameraTarget(userCar);
        }
        else
        {
            SetCameraTarget(userLoader);
        }

        // Posted after each vehicle switch so listeners can refresh their colliders for the newly
        // active vehicle.
        NotificationCenter.DefaultCenter.PostNotification(this, "FreshAirCollider");
    }
    #endregion

    #region change vehicle
    /// <summary>
    /// The button-driven switches also clear control on the vehicles being left, so only the chosen
    /// vehicle drives and CameraNextChange and ShowPause see the right state.
    /// </summary>
    public void ChangeToLoader()
    {
        userCar.canControl = false;
        userLoader.canControl = true;
        userDigger.canControl = false;
		uiCtrl.ToggleLoaderSliderControl(false);
        SetCameraTarget(userLoader);
        NotificationCenter.DefaultCenter.PostNotification(this, "FreshAirCollider");
    }

    public void ChangeToTruck()
    {
        userCar.canControl = true;
        userDigger.canControl = false;
        uiCtrl.ToggleLoaderSliderControl(false);
        SetCameraTarget(userCar);
        NotificationCenter.DefaultCenter.PostNotification(this, "FreshAirCollider");
    }
    public void ChangeToDigger()
    {
        userCar.canControl = false;
        userDigger.canControl = true;
        uiCtrl.ToggleLoaderSliderControl(false);
        SetCameraTarget(userDigger);
        NotificationCenter.DefaultCenter.PostNotification(this, "FreshAirCollider");
    }




    #endregion


    void MissionComplete(NotificationCenter.Notification note)
    {
        Debug.Log("begin SetVehicleFreeze" + Time.time);
        SDKManager.Instance().ShowInterstitialAds(SDKManager.InterstitialAdsType.InterstitialHouseAd);
        // hasWin stops the countdown in Update and blocks ShowPause, so the remaining time is kept
        // for scoring.
        hasWin = true;

        TimeManager.scale = 0.5f;
        MasterAudio.StopAllPlaylists();

        MasterAudio.PlaySound("LevelComplete");
        // The delay ignores time scale, so the win UI still opens after 2 real seconds at half
        // speed.
        DOVirtual.DelayedCall(2.0f, ShowWinUI, true);
    }

    void TransmissionMove()
    {
        // Starts the transmission moving, takes control from the truck, points the arrow at the
        // exit and calls FenLi on the goods trigger, with both found by their object names.
        TransmissionControl.GetInstance().inMoving = true;
        userCar.canControl = false;
        GameObject.Find("ArrowCube").GetComponent<ArrowTriger>().ChangeTargetToExit();
        GameObject.Find("GoodTriger").GetComponent<GoodTriger>().FenLi();
    }

    void UnloadThings()
    {
        CheckGoodsCount();
		// Without an unload button, unloading starts at once, as if the button had been pressed.
		if (unloadBtn != null) {
			unloadBtn.gameObject.SetActive (true);
		} else {
			PressUnloadBtn ();
		}
    }

    void CheckGoodsCount()
    {

        userCar.canControl = false;
    }


    void ShowWinUI()
    {


        // Pauses the game and freezes the truck before the results are shown.
        TimeManager.scale = 0;
        SetVehicleFreeze();
        uiCtrl.OpenWin();

        UITween.SetTweenHide("winOver");
        UITween.SetTweenHide("Star1");
        UITween.SetTweenHide("Star2");
        UITween.SetTweenHide("Star3");
        int starCountNow = 0;
        float delayTime = 1.0f;
        // Each star is earned on its own when the remaining time exceeds its threshold, adding 0.3
        // seconds to the reveal delay. For example, with thresholds 30, 60 and 90 and 70 seconds
        // left, stars 1 and 2 are earned, starCountNow is 2 and delayTime is 1.6.
        if (time > Main.Sington().GetNowLevelData(level).g1st)
        {
            delayTime += 0.3f;
            UITween.ShowTween("Star1");
            MasterAudio.PlaySound("level_star1", 1.0f, 1.0f, 1);
            starCountNow++;
        }

        if (time > Main.Sington().GetNowLevelData(level).g2st)
        {
            UITween.ShowTween("Star2");
            delayTime += 0.3f;
            MasterAudio.PlaySound("level_star2", 1.0f, 1.0f, 1.5f);
            starCountNow++;
        }

        if (time > Main.Sington().GetNowLevelData(level).g3st)
        {
            UITween.ShowTween("Star3");
            delayTime += 0.3f;
            MasterAudio.PlaySound("level_star3", 1.0f, 1.0f, 2f);
            starCountNow++;
        }


        int moneyAddNow = 0;
        int addStar = 0;
        // Money is paid only for stars above the stored best, and the best only ever rises. With 1
        // stored star and 2 earned, addStar is 1 and moneyAddNow is 1 times the level's money
        // value.
        if (starCountNow > Main.Sington().GetNowLevelData(Main.Sington().GetUserData().nowlevel).nowStars)
        {
            addStar = starCountNow - Main.Sington().GetNowLevelData(Main.Sington().GetUserData().nowlevel).nowStars;
            moneyAddNow = (starCountNow - Main.Sington().GetNowLevelData(Main.Sington().GetUserData().nowlevel).nowStars) * Main.Sington().GetNowLevelData(level).money;
            Main.Sington().GetNowLevelData(Main.Sington().GetUserData().nowlevel).nowStars = starCountNow;
        }

        currentLevelGoodsRation = Main.Sington().GetNowLevelData(Main.Sington().GetUserData().nowlevel).itemBounsRatio;
        // Finishing a level unlocks the next one if there is one.
        if (Main.Sington().GetNowLevelData(Main.Sington().GetUserData().nowlevel + 1) != null)
            Main.Sington().GetNowLevelData(Main.Sington().GetUserData().nowlevel + 1).isunlcok = true;
        uiCtrl.SetWinInfo(moneyAddNow, (int)time * 2, "x" + addStar, "x" + ((int)time).ToString(),
            "x" + Main.Sington().GetNowLevelData(level).money, "x2");
        // The time bonus truncates before doubling: 70.8 seconds left gives 70 × 2 = 140.
        Main.Sington().GetUserData().money += moneyAddNow + ((int)time * 2);




        // Both reveals ignore time scale, because the game is paused at this point.
        DOVirtual.DelayedCall(delayTime, () =>
        {
            UITween.ShowTween("wininfo");
        }, true);

        DOVirtual.DelayedCall(delayTime + 0.5f, () =>
        {
            // The rate-me handler is handed showWinButtons as its completion callback, which
            // brings up the final win buttons.
            RatemeLevelHandler.GetInstance().CompleteLevel(Main.Sington().GetUserData().nowlevel.ToString(), showWinButtons);
        }, true);
        TimeManager.scale = 0;
    }


    void showWinButtons()
    {
        UITween.ShowTween("winOver");
    }

    void HitSomeThing(NotificationCenter.Notification note)
    {
    }

    public void CameraNextChange()
    {
		
        // View cycling works only while the truck or the digger can be driven.
        if (!userCar.canControl && !userDigger.canControl)
			return;

        nowCameraIndex++;

        SetCameraView(nowCameraIndex);
    }


    void SetCameraView(int targetViewIndex)
    {
        nowCameraIndex = targetViewIndex;


        // Indexes only ever grow by one, so wrapping at exactly the length keeps them inside the
        // array.
        if (nowCameraIndex == cameraList.Length)
        {
            nowCameraIndex = 0;
        }


        SmoothFollowData targetCam = followCamera.ReturnCamera(cameraList[nowCameraIndex]);

        // A name that the rig does not know is skipped by moving on to the next view.
        if (targetCam == null)
        {

            CameraNextChange();
            return;
        }

        // First-person views with "Truck" or "Digger" in their name are skipped while that vehicle
        // cannot be driven. After a recursive skip, nowCameraIndex holds the index it settled on,
        // so the line below applies that view again.
        if (targetCam.isFirstPerson)
        {
            if (userCar.canControl == false && targetCam.name.Contains("Truck"))//FirstPerson(f3)
            {
                CameraNextChange();
            }

            if (userDigger.canControl == false && targetCam.name.Contains("Digger"))//FirstPerson(f3)
            {
                CameraNextChange();
            }
        }
        followCamera.ChangeCameraByName(cameraList[nowCameraIndex]);

    }

    public void ShowPause()
    {
        // Pausing is refused while no driveable vehicle is active or after a win.
        if ((!userCar.canControl && !userDigger.canControl) || hasWin)
            return;
		SDKManager.Instance().ShowInterstitialAds(SDKManager.InterstitialAdsType.InterstitialHouseAd);
        TimeManager.scale = 0;
        uiCtrl.OpenPause();
    }

    public void HidePause()
    {
        TimeManager.scale = 1;
        uiCtrl.ClosePause();
    }


    public void OnMenu()
    {
        // TimeManager.scale is a static value that outlives this object, so each scene change
        // resets it to 1 first so the next scene does not start paused or slowed.
        TimeManager.scale = 1;
        
        Loading.LoadScene("Cover", "Loading");
    }

    public void OnLevelSelect()
    {
        TimeManager.scale = 1;
        Loading.LoadScene("Garage", "Loading");
    }

    public void OnReset()
    {
        TimeManager.scale = 1;
        Loading.LoadScene(Application.loadedLevelName, "Loading");
    }

    public void OnNextLevel()
    {
        TimeManager.scale = 1;
        // Without a next level, play returns to the cover. If the next level belongs to another
        // scene, scene selection opens without advancing nowlevel. Otherwise nowlevel advances and
        // the garage loads.
        if (Main.Sington().GetNowLevelData(Main.Sington().GetUserData().nowlevel + 1) == null)
        {
            Loading.LoadScene("Cover", "Loading");
            return;
        }

        if (Main.Sington().GetNowLevelData(Main.Sington().GetUserData().nowlevel + 1).belongscene != Main.Sington().GetUserData().nowScene)
        {
            Loading.LoadScene("SceneSelect", "Loading");
        }
        else
        {
            Main.Sington().GetUserData().nowlevel += 1;
            Loading.LoadScene("Garage", "Loading");
        }
    }



    //卸载卡车的货物
    //卸载btn
    public void PressUnloadBtn()
    {
		UITween.SetTweenHide ("UnLoadff");
        // Opens the truck's TruckAni and disables the button so unloading cannot be started twice,
        // then switches to the "Camera5" view.
        userCar.GetComponent<TruckAni>().Open();		
		if (unloadBtn != null) {
			unloadBtn.interactable = false;
		}
		followCamera.ChangeCameraByName ("Camera5");
    }



    public void ToggleActionCameraView(ActionFlags actionViewFlag)
    {
    }

    public void EndLoaderUnload(NotificationCenter.Notification note)
    {
    }

    public void EndLoaderLoad(NotificationCenter.Notification note)
    {
        // After loading, control returns to the loader and the arrow follows the loader while
        // pointing at the truck. The arrow's Update is called at once so it is right in this
        // frame.
        userLoader.canControl = true;
        userCar.canControl = false;
        SetCameraTarget(userLoader);
        arrowTrigger.GetArrowComponent.followtarget = userLoader.transform;
        arrowTrigger.GetArrowComponent.target = userCar.transform;
        arrowTrigger.GetArrowComponent.isloaderTarget = true;
        NotificationCenter.DefaultCenter.PostNotification(this, "FreshAirCollider");
        arrowTrigger.GetArrowComponent.Update();
    }

    public void UnloadOres(NotificationCenter.Notification note)
    {
        // Ore instances are destroyed at 0.4 seconds and "Show" is posted at 0.5 seconds while
        // FadeEffect.DoFade(0.5f) runs; both delays ignore time scale.
        DOVirtual.DelayedCall(0.4f, () =>
        {
            NotificationCenter.DefaultCenter.PostNotification(this, "DestroyOreInstances");
        }, true);

        DOVirtual.DelayedCall(0.5f, () =>
        {
            NotificationCenter.DefaultCenter.PostNotification(this, "Show");
        }, true);
        FadeEffect.DoFade(0.5f);


    }


    public void HideArrow(NotificationCenter.Notification note)
    {
        // Clearing both targets and the loader flag leaves the arrow with nothing to follow or
        // point at.
        arrowTrigger.GetArrowComponent.followtarget = null;
        arrowTrigger.GetArrowComponent.target = null;
        arrowTrigger.GetArrowComponent.isloaderTarget = false;
    }



    public void AddGoodMass()
    {
        // Each "AddGoodMass" post adds a fixed 0.1 to the running mass.
        nowGoodsMass += 0.1f;
    }


    private bool isResetPosition;

    public void ResetPosition()
    {
    }


    public bool CanResetPosition()
    {
        // A reset needs the truck to be driveable and a reset position to be set (not zero).
        if (!userCar.canControl)
        {
            return false;
        }
        if (resetPosition == Vector3.zero)
        {
            return false;
        }

        return true;
    }



	public Button resetPlayButton;

	public Color ResetButtondisableColor = Color.white;

    public void ResetButtonState()
    {
    }

    public void CarDead()
    {
        // Delays the crash handling by 0.1 seconds; it then runs the same steps as OutSide.
        Invoke("DeadAndSetCameraFix", 0.1f);
    }

    private void DeadAndSetCameraFix()
    {
        followCamera.ChangeCameraByName("Dead");

        userCar.canControl = false;

        if (!isFail)
        {
            Invoke("ShowOutSideOver", 1.5f);
        }

        TimeManager.scale = 0.5f;

        userCar.GetComponent<Rigidbody>().centerOfMass = new Vector3(0, 5f, 0f);
        isFail = true;
    }
}
