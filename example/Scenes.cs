/*
 * Lists the objects of the main menu and gameplay scenes as text lines for Host.Build. Lines are
 * ordered parent before child, since Build looks up a child's parent by path among the objects
 * already made. Times repeats blocks, giving several objects with one path, each followed by its
 * own children. Names writes the comma lists that fill array fields. Aliases maps field names to
 * object names for Host.Wire's search.
 */
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// The game's two scenes, as the editor had saved them: one object a line. A line is the object's
/// path (a leading - means it starts inactive), then its parts: a component (BoxCollider* is a
/// trigger), #Tag, @local position, ^local angles, %scale, and field=value for the component before
/// it. Fields left out are wired by name when the scene is built (see Host.Wire).
/// </summary>
static class Scenes
{
    /// <summary>
    /// Repeats the whole group count times in order, so Times(2, "A", "A/b") gives A, A/b, A, A/b
    /// and each copy gets its own child.
    /// </summary>
    static IEnumerable<string> Times(int count, params string[] lines)
    {
        return Enumerable.Repeat(lines, count).SelectMany(l => l);
    }

    static string Names(string prefix, int count)
    {
        // Numbering starts at 1, so Names("btnLevel", 3) gives btnLevel1,btnLevel2,btnLevel3.
        return string.Join(",", Enumerable.Range(1, count).Select(i => prefix + i));
    }

    public static IEnumerable<string> MainMenu()
    {
        // The menu root carries MainMenuUI with the AudioSource its PlaySound plays through;
        // BtnPrevious starts with its Button disabled, so Click refuses it.
        var lines = new List<string> {
            "MainMenuUI MainMenuUI AudioSource",
            "mainMenu",
            "levelSelection",
            "levelSelection/levelPart @990,0,0",
            "levelSelection/btn_back Button",
            "levelSelection/BtnNext Button",
            "levelSelection/BtnPrevious Button enabled=false",
        };
        // Twelve level buttons, each with number and Lock children, matching the twelve names
        // given to LevelSelection's levels field below.
        for (int i = 1; i <= 12; i++)
        {
            lines.Add("levelSelection/levelPart/btnLevel" + i + " Button");
            lines.Add("levelSelection/levelPart/btnLevel" + i + "/number");
            lines.Add("levelSelection/levelPart/btnLevel" + i + "/Lock");
        }
        // next, previous and levels are reference fields, resolved by name only after every line
        // is built.
        lines.Add("LevelSelection LevelSelection next=BtnNext previous=BtnPrevious levels=" + Names("btnLevel", 12));
        return lines;
    }

    public static IEnumerable<string> Gameplay(bool testLevel, int testLevelNum)
    {
        // Both cameras come first; many scripts' camera fields reach them through the Aliases
        // names.
        var lines = new List<string> {
            "FreeLookCam FreeLookCam ProtectCameraFromWallClip",
            "RCCCamera RCC_Camera",
        };
        // Each level root starts inactive and gets a MissionAI whose mission enum is parsed by
        // name, so Level3 gets Mission3.
        for (int n = 1; n <= 12; n++)
        {
            lines.Add("-Level" + n);
            lines.Add("Level" + n + "/MissionAI MissionAI mission=Mission" + n);
        }
        // Objects for single levels follow their LevelN roots. Level1's Character follows three
        // points at (3,0,0), (3,0,3) and (0,0,3). Level7's Spot1 and Spot2 sit at (4,0,0) and
        // (4,0,2). Level8/Climber2 starts inactive. Tags such as #PickAble, #Destination and
        // #Finish mark the objects the game scripts look for.
        lines.AddRange(new[] {
            "Level1/WayPoints WayPoints",
            "Level1/WayPoints/point @3,0,0",
            "Level1/WayPoints/point @3,0,3",
            "Level1/WayPoints/point @0,0,3",
            "Level1/Character CapsuleCollider FollowWayPoints pathToFollow=Level1/WayPoints FirstLevelCharacter",
            "Level1/Box @20,0,0 BoxCollider*",
            "Level2/TrailerPick BoxCollider",
            "Level2/TrailerPick/trailer",
            "Level2/Box BoxCollider*",
            "Level2/Box/checkpoint",
            "Level3/Destination #Destination BoxCollider*",
            "Level3/MixtureTank BoxCollider MixtureTank",
            "Level4/Sand #PickAble BoxCollider*",
            "Level4/Stand MeshRenderer BoxCollider*",
            "Level4/Destination #Destination BoxCollider*",
            "Level6/Climber BoxCollider*",
            "Level7/Wall1 #PickAble BoxCollider Rigidbody",
            "Level7/Wall2 #PickAble BoxCollider Rigidbody",
            "Level7/Box BoxCollider*",
            "Level7/Destination #Destination BoxCollider*",
            "Level7/Spot1 @4,0,0",
            "Level7/Spot2 @4,0,2",
            "Level8/Climber BoxCollider*",
            "-Level8/Climber2",
            "Level8/Climber2/Climber BoxCollider*",
            "Level9/Climber BoxCollider*",
            "Level10/Climber BoxCollider*",
            "Level11/Finish1 #Finish",
            "Level11/Finish2 #Finish",
        });
        // Two Trees share one path; Find returns the first active one.
        lines.AddRange(Times(2, "Level2/Tree #PickAble CapsuleCollider"));
        // Each Stone is followed by its own rock child.
        lines.AddRange(Times(2, "Level2/Stone #PickAble CapsuleCollider", "Level2/Stone/rock"));
        // Four stones with trigger mesh colliders.
        lines.AddRange(Times(4, "Level5/Stone #PickAble MeshCollider*"));
        // Each PickObjects copy is followed by three rod children of the same name.
        lines.AddRange(Times(2, "Level6/PickObjects #PickAble BoxCollider Rigidbody PickObjects",
            "Level6/PickObjects/rod", "Level6/PickObjects/rod", "Level6/PickObjects/rod"));
        // Six slots under Level6/Climber, which was declared above.
        lines.AddRange(Times(6, "Level6/Climber/slot"));
        // These parents are declared once, so the repeated children below all attach to them.
        lines.AddRange(new[] {
            "Level8/Wall1 #PickAble BoxCollider Rigidbody",
            "Level8/Wall2 #PickAble BoxCollider Rigidbody",
            "Level9/Roof #PickAble BoxCollider Rigidbody",
            "Level10/Dome #PickAble BoxCollider Rigidbody",
        });
        // Three rounds of four children: each of Wall1, Wall2, Roof and Dome ends with three
        // children.
        lines.AddRange(Times(3, "Level8/Wall1/panel", "Level8/Wall2/panel", "Level9/Roof/part", "Level10/Dome/part"));
        // Three slots for each of four climbers; Level8/Climber2/Climber/slot goes under the
        // nested climber, not under Level8/Climber.
        lines.AddRange(Times(3, "Level8/Climber/slot", "Level8/Climber2/Climber/slot", "Level9/Climber/slot", "Level10/Climber/slot"));
        // Five Quads under Level11 and five Grass under Level12, alternated, each a pickable
        // trigger.
        lines.AddRange(Times(5, "Level11/Quad #PickAble MeshCollider*", "Level12/Grass #PickAble BoxCollider*"));
        // testLevel is written as True or False, which Build converts back to bool, and Levels
        // lists Level1 to Level12. A leading - starts every panel but pnGamePlay inactive, along
        // with the vehicles other than Truck, MotorCar, PalletJack and MobileTowerCrane. The
        // Hook's climber fields and the MHook's two level7Positions are set by path. Water's
        // material=water becomes a new Material rather than a search.
        lines.AddRange(new[] {
            "LevelManager LevelManager testLevel=" + testLevel + " testLevelNum=" + testLevelNum + " Levels=" + Names("Level", 12),
            "GameManager GameManager AudioSource",
            "txtStory Text",
            "-progressBar",
            "progressBar/progressCount Text",
            "progressBar/fillImage Image",
            "reversButton RectTransform",
            "btnLeftRigh",
            "ground",
            "underContrucionArea",
            "-newConstructedArea",
            "environmentCars",
            "boats",
            "-pnPleaseWait Image",
            "-pnMission",
            "pnMission/missionChild @-1601,0,0",
            "pnMission/missionChild/StartMission Button",
            "pnGamePlay",
            "pnGamePlay/btn_pause Button",
            "-pnGamePlay/driveControlls",
            "-pnGamePlay/buildozerControlls",
            "pnGamePlay/buildozerControlls/StartWork Button",
            "pnGamePlay/buildozerControlls/StopWork Button",
            "-pnGamePlay/loaderControlls",
            "-pnGamePlay/FillLaoder Button",
            "-pnGamePlay/UnloadLoader Button",
            "-pnGamePlay/cranControlls",
            "pnGamePlay/cranControlls/CraneDown Button",
            "pnGamePlay/cranControlls/CraneUp Button",
            "-pnGamePlay/mCranControlls",
            "pnGamePlay/mCranControlls/MCraneDown Button",
            "pnGamePlay/mCranControlls/MCraneUp Button",
            "-pnGamePlay/mixtureControlls",
            "-pnGamePlay/mixtureControlls/onOffButtons",
            "-pnGamePlay/mixtureControlls/onOffButtons/UnloadMixture Button",
            "pnGamePlay/palletJackControlls",
            "pnGamePlay/palletJackControlls/LifterUp Button",
            "pnGamePlay/palletJackControlls/LifterDown Button",
            "-pnGamePlay/palletJackControlls/MoveBaseUp Button",
            "-pnGamePlay/palletJackControlls/MoveBaseDown Button",
            "-pnGamePlay/roadCreatorControlls",
            "-freakPanels",
            "-freakPanels/excvatorFreak",
            "-freakPanels/staticCranFreak",
            "-freakPanels/mobileCranFreak",
            "-pnPause",
            "pnPause/btn_resume Button",
            "pnPause/btn_Replay Button",
            "pnPause/btn_MainMenu Button",
            "pnPause/btn_moreFun Button",
            "-pnLevelComplete",
            "pnLevelComplete/btn_Next Button",
            "pnLevelComplete/btn_Replay Button",
            "pnLevelComplete/btn_MainMenu Button",
            "pnLevelComplete/btn_moreFun Button",
            "-pnGameOver",
            "pnGameOver/btn_Replay Button",
            "pnGameOver/btn_MainMenu Button",
            "-Loader RCC_CarControllerV3 Rigidbody BoxCollider Loader",
            "Loader/trailer",
            "Loader/trailerDoor",
            "Loader/objToUnload",
            "-Loader/SilencerParticles",
            "-Excavator RCC_CarControllerV3 BoxCollider* ExcavatorControl minBody=-90 maxBody=90 minLBow=-30 maxLBow=30 minArm=-30 maxArm=30 minHand=-60 maxHand=0",
            "Excavator/body",
            "Excavator/lBow",
            "Excavator/arm",
            "Excavator/hand ^0,0,-10",
            "-Mixture RCC_CarControllerV3 Rigidbody BoxCollider Mixture",
            "Mixture/mixture",
            "Mixture/mixturePivit",
            "Mixture/bottomUp",
            "-Mixture/SilencerParticles",
            "-RoadRoller BoxCollider RoadRoller",
            "-Crane CranController minRotatePart=-90 maxRotatePart=90",
            "Crane/rotatPart",
            "Crane/scrollPart @0,0,3",
            "Crane/rope %1,0.1,1",
            "Crane/Hook BoxCollider Hook climberToActive=Level8/Climber2 climberToDeactive=Level8/Climber",
            "Crane/Hook/hookModel",
            "Crane/hookPosition",
            "Crane/base1",
            "Crane/basePoint",
            "-MobileCran RCC_CarControllerV3 MobileCran minBody=-90 maxBody=90",
            "MobileCran/body",
            "MobileCran/cranRod %1,0.3210275,1",
            "MobileCran/rope LogicRopeWithCoil",
            "MobileCran/position",
            "-MobileCran/SilencerParticles",
            "MobileCran/MHook BoxCollider Hook level7Positions=Level7/Spot1,Level7/Spot2",
            "MobileCran/MHook/hookModel",
            "-RoadCreator BoxCollider RoadCreator",
            "RoadCreator/rotatingPart",
            "RoadCreator/SandParticles SandParticles",
            "-Buildozer Buildozer",
            "Buildozer/front",
            "Buildozer/Pivot BoxCollider* DetectCollision",
            "Truck #Player RCC_CarControllerV3 canControl=false Rigidbody BoxCollider Truck",
            "-Truck/SilencerParticles",
            "MotorCar RCC_CarControllerV3 Rigidbody BoxCollider MotorCar",
            "PalletJack RCC_CarControllerV3 BoxCollider PalletJack",
            "PalletJack/lifter",
            "-PalletJack/SilencerParticles",
            "MobileTowerCrane MobileTowerCrane minBody=-90 maxBody=90 minLBow=-10 maxLBow=60",
            "MobileTowerCrane/body",
            "MobileTowerCrane/lBow",
            "MobileTowerCrane/extendPart1",
            "MobileTowerCrane/extendPart2",
            "MobileTowerCrane/rope LogicRopeWithCoil",
            "FreakManager FreakManager excavator=Excavator cranControlls=MobileCran Crane=Crane rope=MobileCran/rope ropeTowerCrane=MobileTowerCrane/rope mobilerTowerCrane=MobileTowerCrane",
            "Warehouse",
            "Warehouse/Box BoxCollider*",
            "Warehouse/Base BoxCollider*",
            "Warehouse/Final BoxCollider*",
            "Parking BoxCollider",
            "Decor AnimatObjects animatpointingArea=true objectToAnimate=true",
            "Decor/blinkObject MeshRenderer",
            "Decor/animateArea",
            "Decor/animateObject",
            "Water MeshRenderer material=water MoveOfset",
            "Bush Grass",
        });
        // Build walks this list once, top to bottom.
        return lines;
    }

    /// <summary>
    /// Objects that fields of another name point at, as the editor's references did.
    /// </summary>
    public static readonly Dictionary<string, string> Aliases = new Dictionary<string, string> {
        { "Excuator", "Excavator" }, { "excvator", "Excavator" }, { "excavator", "Excavator" },
        { "mobileCran", "MobileCran" }, { "mobileCranRcc", "MobileCran" }, { "roadCreator", "RoadCreator" },
        { "truck", "Truck" }, { "characterCar", "Truck" }, { "controller", "Truck" }, { "buildozer", "Buildozer" },
        { "loader", "Loader" }, { "parentLoader", "Loader" }, { "loaderRCC", "Loader" }, { "mixture", "Mixture" },
        { "hook", "Hook" }, { "levelManager", "LevelManager" }, { "audioSource", "GameManager" },
        { "missionPanel", "pnMission" }, { "missionBriefing", "pnMission" }, { "panelChild", "missionChild" },
        { "freeRegCamera", "FreeLookCam" }, { "freeLookCam", "FreeLookCam" }, { "freeLookCamera", "FreeLookCam" },
        { "freeRigCamera", "FreeLookCam" }, { "playerCamera", "RCCCamera" }, { "RaccCame", "RCCCamera" },
        { "carDriveCamera", "RCCCamera" }, { "myCamera", "RCCCamera" }, { "btnLoad", "FillLaoder" },
        { "btnUnload", "UnloadLoader" }, { "onButton", "UnloadMixture" }, { "btnUp", "MoveBaseUp" },
        { "btnDown", "MoveBaseDown" }, { "nextButton", "btn_Next" }, { "btnReplay", "btn_Replay" },
    };
}
