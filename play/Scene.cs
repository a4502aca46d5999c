// The gameplay scene (build index 1), built in code as Unity's scene file would hold it: every object that
// a script finds by name, tag, child index or field, with the scripts on it and their fields wired.
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Utility;
using EVP;

/// <summary>
/// Build is the action Play.Start registers for scene 1, so it runs inside Engine.Load after the
/// previous objects are cleared. Make, Solid, Parking and Machine fix the layout rules (tag, local
/// position, active flag, child order) that Build and Arrow depend on.
/// </summary>
static class Scene
{
    /// <summary>
    /// StartNew calls Start in creation order, and only on enabled behaviours whose object is
    /// active in the hierarchy. The order of building is therefore the order of Start calls, and
    /// anything built inactive waits until a script switches it on.
    /// </summary>
    internal static void Build()
    {
        // levelManage comes first, so that its Start tags the level's machine before the others look for it.
        // Child i holds the setup of level i+1 at x = 100 i, with its spawn point as child 0.
        GameObject manager = Make("levelManage");
        levelManage level = manager.AddComponent<levelManage>();
        GameObject[] setups = new GameObject[10];
        // All ten setups start inactive, so their children take no part in triggers, raycasts or
        // Start until that setup is switched on. Level i+1 sits at x = 100 i: Level1 at 0, Level4
        // at 300, Level10 at 900.
        for (int i = 0; i < 10; i++)
        {
            setups[i] = Make("Level" + (i + 1), manager, i * 100, active: false);
            Make("Spawn", setups[i]);
        }
        Make("DumperSpawn", setups[0], 10);
        Make("DumperTarget", setups[0], 10, 0, 50);
        // Of level 1's three parkings only Mainparking and cutterparking show their marker.
        // dumperparking's marker starts hidden, but its park-tagged spot is still solid.
        GameObject mainparking = Parking("Mainparking", setups[0], -10, 0, true), cutterparking = Parking("cutterparking", setups[0], -10, 10, true),
            dumperparking = Parking("dumperparking", setups[0], 10, 10, false);
        // Level 3 (setups[2]) holds the sand to dig, the tagged stone and water solids, and an
        // inactive destination that ScoopWorking later gets as its level-complete trigger.
        Make("ExcavationSand", setups[2], 0, 0, 10);
        Solid("DropedStone", setups[2], 5, 0, 10, tag: "DropedStone");
        Solid("water", setups[2], -10, 0, 10, tag: "water");
        GameObject destination = Solid("destination", setups[2], 10, 0, 10, false);
        Make("Marker", setups[4]);
        Solid("Bricks", setups[4], 0, 0, 30, tag: "Brick");
        Make("Target", setups[5], 0, 0, 50);
        Solid("TowerPiece", setups[6], 0, 0, 10);
        GameObject blockSwap = Solid("BlockSwap", setups[7], 10, 0, 0);
        Solid("TowerPiece", setups[8], 0, 0, 10);

        // The tow-hook rig of hookworking, in the crane level's setup. Its hook looks down.
        GameObject towHook = Solid("TowHook", setups[3], 10, 0, 0);
        GameObject hook = Make("hook", towHook);
        // Euler(90, 0, 0) turns the hook's forward axis from (0, 0, 1) to (0, -1, 0).
        hook.transform.localRotation = Quaternion.Euler(90, 0, 0);
        // Each damaged car's parking shares its car's local x (30 and 40) and lies 10 further
        // along z. MainParking here is a separate object from level 1's Mainparking.
        Parking("MainParking", setups[3], 20, 0, false);
        Parking("damagecar1parking", setups[3], 30, 10, false);
        Parking("damagecar2parking", setups[3], 40, 10, false);
        Parking("craneparking", setups[3], 20, 10, false);
        Solid("hookcar1", setups[3], 30, 0, 0, tag: "damagecar");
        Solid("hookcar2", setups[3], 40, 0, 0, tag: "damagecar");
        hookworking towing = towHook.AddComponent<hookworking>();
        towing.hook = hook;
        // hookworking receives inactive objects named hookcar1 and hookcar2 under the hook,
        // distinct from the damagecar-tagged solids on the ground. The two parks start inactive
        // too.
        towing.hookcar1 = Make("hookcar1", hook, active: false);
        towing.hookcar2 = Make("hookcar2", hook, active: false);
        towing.damagecar1park = Make("damagecar1park", setups[3], active: false);
        towing.damagecar2park = Make("damagecar2park", setups[3], active: false);

        // The machines. The dumper is active from the start; the tower crane stands at level 7's spawn.
        GameObject vehicles = Make("VehicleManager");
        VehicleManager vehicleManager = vehicles.AddComponent<VehicleManager>();
        // Machine's defaults put a machine inactive at (-100, 0, 0). Only the dumper, at (200, 0,
        // 20), starts active. The tower crane's x of 600 matches Level7's spawn, since Level7 is
        // setups[6] at 6 × 100.
        GameObject cutter = Machine("Cutter", vehicles), loader = Machine("Loader", vehicles), dumper = Machine("Dumper", vehicles, 200, 20, true),
            excavator = Machine("Excavator", vehicles), crane = Machine("Crane", vehicles), roller = Machine("SteamRoller", vehicles),
            mixer = Machine("MixerTruck", vehicles), tower = Machine("TowerCrane", vehicles, 600, 0);
        // The tower crane carries Maincar from the build on. CarController's crash reset and
        // GameCompleteScript's ending act on whichever object holds this tag.
        tower.tag = "Maincar";
        cutterworking cutting = cutter.AddComponent<cutterworking>();
        cutting.cutter = Make("Blade", cutter);
        cutting.cutterSound = Make("CutterSound", cutter, active: false);
        LoaderTruckToolWorking loaderArm = loader.AddComponent<LoaderTruckToolWorking>();
        loaderArm.LoaderArm = Make("Arm", loader);
        // The bed is a solid child of the dumper carrying levelSteps, so trigger messages for the
        // bed's collider are sent to levelSteps. UpperCollider is tagged for scripts that test the
        // dumper's top.
        GameObject bed = Solid("LoadingBed", dumper, 0, 0, 0);
        levelSteps loading = bed.AddComponent<levelSteps>();
        Solid("UpperCollider", dumper, 0, 0, 0, tag: "dumperuppercollider");
        GameObject dumperBricks = Make("DumperBricks", dumper, active: false);
        // The arm is a chain of nested children, UpperPart, Bar, ExtendedBar, Tool, each the
        // parent of the next. The Scoop solid hangs off the tool at the end.
        craneworking arm = excavator.AddComponent<craneworking>();
        arm.CraneUperPart = Make("UpperPart", excavator);
        arm.CraneUperBar = Make("Bar", arm.CraneUperPart);
        arm.craneextendedbaar = Make("ExtendedBar", arm.CraneUperBar);
        arm.craneTool = Make("Tool", arm.craneextendedbaar);
        GameObject scoop = Solid("Scoop", arm.craneTool, 0, 0, 0);
        Solid("FallingSand", scoop, 0, 0, 0, false, "sand");
        ScoopWorking scooping = scoop.AddComponent<ScoopWorking>();
        // ScoopWorking's scoop field points at its own object. ScoopSand gets the only
        // MeshRenderer built in this scene.
        scooping.scoop = scoop;
        scooping.scoopice = Make("ScoopSand", scoop, active: false);
        scooping.scoopice.AddComponent<MeshRenderer>();
        scooping.scoopstone = Make("ScoopStone", scoop, active: false);
        // Three hookAttach scripts sit on the crane's Hook, the tower's Hook and BlockSwap. Their
        // GameObject fields are filled by reflection further down.
        hookAttach craneHook = Solid("Hook", crane, 0, 0, 0).AddComponent<hookAttach>(), towerHook = Solid("Hook", tower, 0, 0, 0).AddComponent<hookAttach>(),
            blockHook = blockSwap.AddComponent<hookAttach>();
        RepairRoad repair = roller.AddComponent<RepairRoad>();

        // The camera starts at (0, 5, -10) on the root. splineMove is disabled, so StartNew skips
        // its Start until some script enables it.
        GameObject camera = Make("MainCamera", null, 0, 5, -10);
        SmoothFollow follow = camera.AddComponent<SmoothFollow>();
        CameraController cameraController = camera.AddComponent<CameraController>();
        cameraController.MainCam = camera;
        cameraController.cam1 = camera.AddComponent<VehicleCameraController>();
        SWS.splineMove spline = camera.AddComponent<SWS.splineMove>();
        spline.enabled = false;

        GameObject game = Make("GameController");
        GameController controller = game.AddComponent<GameController>();
        GameManager gameManager = game.AddComponent<GameManager>();
        Prologue prologue = game.AddComponent<Prologue>();
        SoundManager sound = game.AddComponent<SoundManager>();
        // Three separate AudioSources let the click, horn and tool sounds play and stop
        // independently of one another.
        sound.clickSound = game.AddComponent<AudioSource>();
        sound.hornAudio = game.AddComponent<AudioSource>();
        sound.toolSound = game.AddComponent<AudioSource>();
        GameCompleteScript ending = game.AddComponent<GameCompleteScript>();

        // The UI.
        GameObject ui = Make("Canvas");
        GameObject completeDialog = Make("CompleteDialog", ui, active: false), failDialog = Make("FailDialog", ui, active: false),
            objectiveDialog = Make("ObjectiveDialog", ui, active: false);
        gameManager.objectiveText = Make("ObjectiveText", objectiveDialog).AddComponent<Text>();
        GameObject drivingControls = Make("DrivingControls", ui), horn = Make("Horn", ui);
        GameObject loaderPanel = Make("LoaderPanel", ui, active: false);
        // Sliders start at 0.5, the rest value ExcavatorWorkingToolsInput.ReleaseButton restores.
        // Play's slider command finds these objects by name.
        Make("LoaderArm", loaderPanel).AddComponent<Slider>().value = 0.5f;
        loaderPanel.AddComponent<LoaderTruckToolInput>().sound1 = sound;
        GameObject excavatorPanel = Make("ExcavatorPanel", ui, active: false);
        foreach (string slider in new[] { "ExcavatorDipper", "ExcavatorBoom", "ExcavatorTool" })
            Make(slider, excavatorPanel).AddComponent<Slider>().value = 0.5f;
        excavatorPanel.AddComponent<ExcavatorWorkingToolsInput>();
        GameObject loadingBar = Make("LoadingBar", ui, active: false);
        Image fill = Make("LoadingFill", loadingBar).AddComponent<Image>();
        fill.fillAmount = 0;
        GameObject objectivePanel = Make("ObjectivePanel", ui, active: false), objectiveMessage = Make("ObjectiveMessage", objectivePanel);
        objectiveMessage.AddComponent<Text>();
        GameObject message = Make("Message", ui, active: false);
        Make("MessageText", message).AddComponent<Text>();
        GameObject gameplaySound = Make("GameplaySound");
        GameObject prologueCutscene = Make("PrologueCutscene", active: false);
        for (int i = 1; i <= 4; i++) Make("Shot" + i, prologueCutscene);

        // Props, with the tags that the scripts test.
        GameObject stones = Make("stones", active: false);
        GameObject[] bigStones = new GameObject[3], smallStones = new GameObject[3];
        // BigStone i+1 is solid, tagged Stone, at x = 5 i, z 20; for example BigStone3 is at (10,
        // 0, 20). SmallStones i+1 shares that spot but has no collider and starts inactive. The
        // whole stones group starts inactive as well.
        for (int i = 0; i < 3; i++)
        {
            bigStones[i] = Solid("BigStone" + (i + 1), stones, 5 * i, 0, 20, tag: "Stone");
            smallStones[i] = Make("SmallStones" + (i + 1), stones, 5 * i, 0, 20, false);
        }
        GameObject woods = Make("woods", null, 0, 0, 10, false);
        // Twenty Log solids, all tagged Stone, share the origin of the inactive woods group at z
        // 10.
        for (int i = 0; i < 20; i++) Solid("Log", woods, 0, 0, 0, tag: "Stone");
        // The inactive sand heap, tagged sanddheri, sits at (200, 0, 10), 10 along z from the
        // dumper's start at (200, 0, 20).
        GameObject sand = Solid("SandHeap", null, 200, 0, 10, false, "sanddheri");
        GameObject bumpyArea = Make("bumpyArea", null, 100, active: false);
        // The 22 repair solids run along z at 3 + 2 i, from 3 to 45, under the inactive bumpyArea
        // at x 100.
        for (int i = 0; i < 22; i++) Solid("repair", bumpyArea, 0, 0, 3 + 2 * i, tag: "repair");
        GameObject paintArea = Make("paintArea", null, 700, active: false);
        // The 208 paint solids run along z from 3 to 210 in steps of 1, under the inactive
        // paintArea at x 700.
        for (int i = 0; i < 208; i++) Solid("paint", paintArea, 0, 0, 3 + i, tag: "paint");
        GameObject cranePicker = Solid("cranePicker", null, 300, 0, 10, false);
        // FailZone is an active solid at x 50. Its lvl_fail gets the fail dialog and the gameplay
        // sound further down.
        lvl_fail failZone = Solid("FailZone", null, 50, 0, 0).AddComponent<lvl_fail>();
        // Engine.Prefab drops scoopstone1 and its children from the scene list, so they never
        // start or collide. Resources.Load("scoopstone1") then returns this object.
        Engine.Prefab("scoopstone1", Solid("scoopstone1", null, 0, 0, 0, tag: "DropedStone"));

        level.dumpStonesHere = Make("DumpStonesHere", setups[0], 10, 0, 50);
        level.dropStonesHere = Make("DropStonesHere", setups[0], 10, 0, 50, false);
        level.prologueCutscene = prologueCutscene;
        level.prologueCamera = Make("PrologueCamera");
        level.loader = loader;
        level.dumper = dumper;
        level.cutterMachine = cutter;
        level.scooper = excavator;
        level.crane = crane;
        level.steamRoller = roller;
        level.mixerTruck = mixer;
        level.towerCrane = tower;
        level.towerCraneControls = Make("TowerCraneControls", ui, active: false);
        level.drivingControls = drivingControls;
        level.pauseButtonLastLevel = Make("PauseButtonLastLevel", ui, active: false);
        level.stones = stones;
        level.woods = woods;
        level.sand = sand;
        level.dumper_bricks = dumperBricks;
        level.bumpyArea = bumpyArea;
        level.paintArea = paintArea;
        level.cranePicker = cranePicker;
        // arrow_dumper, dumper_arrow and levelSteps' dumper_arrow all refer to the dumper's single
        // arrow, because Arrow looks it up rather than making one.
        level.arrow_dumper = Arrow(dumper).gameObject;
        level.tpsControls = Make("TpsControls", ui, active: false);
        // The tower crane's driving controls reuse the shared DrivingControls and Horn objects
        // beside three new buttons.
        level.towerCraneDrivingControls = new[] { drivingControls, horn, Make("HeadlightsButton", ui), Make("ResetButton", ui), Make("CameraButton", ui) };
        level.woodCheckpoints = new[] { Make("WoodCheckpoint", null, 0, 0, 30, false) };
        level.rollerCheckpoints = new[] { Make("RollerCheckpoint", null, 100, 0, 50) };
        level.loader_arrow = Arrow(loader);
        level.dumper_arrow = Arrow(dumper);
        level.scoper_arrow = Arrow(excavator);
        level.crane_Arrow = Arrow(crane);
        level.steamRollerArrow = Arrow(roller);
        level.mixerTruckArrow = Arrow(mixer);
        level.smooth = follow;
        level.spline = spline;
        level.refGameController = controller;
        level.refGameManager = gameManager;
        level.refPrologue = prologue;

        vehicleManager.cam = cameraController;
        vehicleManager.controllers = controller;

        cutting.dialog_cmplt = completeDialog;
        cutting.sound_GP = gameplaySound;
        cutting.cutterbtn = Make("CutterButton", ui, active: false);
        cutting.cutterdialoge = Make("CutterDialog", ui);
        cutting.cutterdialoge.AddComponent<Animation>();
        cutting.Mainparking = mainparking;
        cutting.cutterparking = cutterparking;
        cutting.dumperparking = dumperparking;
        cutting.vehicle = vehicleManager;
        cutting.bigstone = bigStones[0];
        cutting.bigStoneTwo = bigStones[1];
        cutting.bigStoneThree = bigStones[2];
        cutting.smallstone = smallStones[0];
        cutting.smallBarkTwo = smallStones[1];
        cutting.smallBarkThree = smallStones[2];

        loaderArm.loaderArmController = loaderPanel;

        loading.vehicle = vehicleManager;
        loading.levelmanage = level;
        loading.loader_cntrl = loaderPanel;
        loading.scoop_cntrl = excavatorPanel;
        loading.colider = Make("colider", dumper, 0, 0, 3, false);
        loading.dumper_arrow = Arrow(dumper).gameObject;
        loading.objctv1 = objectivePanel;
        loading.objctv2 = objectiveMessage;
        loading.image_bg = loadingBar;
        loading.img = fill;
        // Machine adds a CarAudioController to every machine, so this lookup on the dumper finds
        // one.
        loading.audiocontrol = dumper.GetComponent<CarAudioController>();

        arm.ExcavaotController = excavatorPanel;
        arm.scoopexcavate = excavator;
        // drillerexcavate is a plain inactive object under VehicleManager, with no scripts and no
        // collider.
        arm.drillerexcavate = Make("drillerexcavate", vehicles, active: false);
        arm.cutterexcavate = cutter;

        scooping.message = message;
        scooping.sound_GP = gameplaySound;
        scooping.dialog_cmplt = completeDialog;
        scooping.levelThreeCompleteTrigger = destination;
        scooping.gamecond = ending;
        scooping.holeTwo = Make("holeTwo", setups[2], active: false);
        scooping.holeThree = Make("holeThree", setups[2], active: false);
        scooping.planeTwo = Make("planeTwo", setups[2]);
        scooping.planeThree = Make("planeThree", setups[2]);
        scooping.cutsceneCamera = Make("cutsceneCamera", setups[2], active: false);

        GameObject[] hookPieces = new GameObject[16];
        string[] hookPieceNames = { "roof1", "roof2", "towerRoofOne", "towerRoofTwo", "towerCounterOne", "blocks1", "blocks2", "parkingOne", "parkingTwo",
            "parkingThree", "parkingOneLevelSeven", "parkingTwoLevelSeven", "parkingThreeLevelSeven", "parkingOneLevelNine", "parkingTwoLevelNine", "parkingThreeLevelNine" };
        // These are sixteen shared pieces on the root at y -20. Only roof2 and blocks1 start
        // inactive.
        for (int i = 0; i < 16; i++)
            hookPieces[i] = Make(hookPieceNames[i], null, 0, -20, 0, hookPieceNames[i] == "roof2" || hookPieceNames[i] == "blocks1");
        // Each public GameObject field of hookAttach gets the piece whose name equals the field's
        // name, and all three scripts share the same sixteen objects. A GameObject field whose
        // name is not in hookPieceNames makes IndexOf return -1, and indexing with -1 throws,
        // ending Build.
        foreach (hookAttach piece in new[] { craneHook, towerHook, blockHook })
            foreach (System.Reflection.FieldInfo field in typeof(hookAttach).GetFields())
                if (field.FieldType == typeof(GameObject))
                    field.SetValue(piece, hookPieces[System.Array.IndexOf(hookPieceNames, field.Name)]);

        towing.gamecond = ending;

        repair.refLevelManager = level;
        repair.sound_GP = gameplaySound;
        repair.levelCompleteDialog = completeDialog;

        controller.pausedialog = Make("PauseDialog", ui, active: false);
        controller.rateusdialoge = Make("RateUsDialog", ui, active: false);
        controller.sound1 = sound;
        // Of the three gear buttons only GearDown starts active.
        controller.gearup = Make("GearUp", ui, active: false);
        controller.geardown = Make("GearDown", ui);
        controller.gearNeutral = Make("GearNeutral", ui, active: false);
        controller.ObjectiveDialoge = objectiveDialog;
        controller.stopdialoge = Make("StopDialog", ui, active: false);
        controller.liftFromtrain = Make("LiftFromTrainDialog", ui, active: false);
        controller.liftFromStation = Make("LiftFromStationDialog", ui, active: false);
        controller.horn = horn;
        gameManager.ObjectiveDialoge = objectiveDialog;
        prologue.textBG = Make("TextBG", ui, active: false);
        prologue.refLevelManage = level;
        ending.dialog_cmplt = completeDialog;
        ending.dialog_fail = failDialog;
        ending.sound_GP = gameplaySound;
        failZone.dialog_fail = failDialog;
        failZone.sound_GP = gameplaySound;
    }

    /// <summary>
    /// Make sets the tag, parents the object under parent (or at the root when parent is null),
    /// places it at (x, y, z) local to that parent, and sets its active flag last. The defaults
    /// give an active, Untagged object at the parent's origin.
    /// </summary>
    static GameObject Make(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0, bool active = true, string tag = "Untagged")
    {
        GameObject go = new GameObject(name) { tag = tag };
        go.transform.parent = parent == null ? null : parent.transform;
        go.transform.localPosition = new Vector3(x, y, z);
        go.SetActive(active);
        return go;
    }

    /// <summary>An object with a box collider, which triggers and rays meet.</summary>
    static GameObject Solid(string name, GameObject parent, float x, float y, float z, bool active = true, string tag = "Untagged")
    {
        GameObject go = Make(name, parent, x, y, z, active, tag);
        go.AddComponent<Collider>();
        return go;
    }

    /// <summary>A parking with its marker as child 0 and a spot tagged park as child 1.</summary>
    static GameObject Parking(string name, GameObject parent, float x, float z, bool marked)
    {
        GameObject parking = Make(name, parent, x, 0, z);
        // The marker is active only when marked is true. The park-tagged spot at the parking's
        // origin is always built active and solid.
        Make("marker", parking, active: marked);
        Solid("spot", parking, 0, 0, 0, tag: "park");
        return parking;
    }

    /// <summary>
    /// A machine with its controller, engine sound, four camera view points, fixed camera target, guide
    /// arrow and front lights. Its tools are added at its origin.
    /// </summary>
    static GameObject Machine(string name, GameObject parent, float x = -100, float z = 0, bool active = false)
    {
        // With the defaults a machine is inactive at (-100, 0, 0) under its parent. Build
        // overrides this only for the dumper and the tower crane.
        GameObject machine = Solid(name, parent, x, 0, z, active);
        machine.AddComponent<CarController>();
        machine.AddComponent<CarAudioController>().carIdle_audio = machine.AddComponent<AudioSource>();
        // The four views sit behind and above (0, 3, -8), inside (0, 2, 1), and to either side at
        // x ±3.
        GameObject views = Make("CamerasPos", machine);
        Make("View1", views, 0, 3, -8);
        Make("View2", views, 0, 2, 1);
        Make("View3", views, 3, 2, -2);
        Make("View4", views, -3, 2, -2);
        Make("FixedTargetPos", machine, 0, 1, 0);
        // ArrowParent sits 3 above the machine, and its first child holds LookAt. Arrow depends on
        // this layout.
        Make("Arrow", Make("ArrowParent", machine, 0, 3, 0)).AddComponent<LookAt>();
        Make("FrontLights", machine, 0, 0, 1, false);
        return machine;
    }

    /// <summary>
    /// Arrow works only on objects built by Machine: it finds ArrowParent by name and takes child
    /// 0's LookAt.
    /// </summary>
    static LookAt Arrow(GameObject machine) { return machine.transform.Find("ArrowParent").GetChild(0).GetComponent<LookAt>(); }
}
