// The example's scenes, built in code as the game's Unity scenes would hold them: only the
// objects, components, field values and names that the scripts read. Sprites are blank
// placeholders for the game's art.
using System;
using System.Linq;
using EVP;
using Invector;
using Invector.CharacterController;
using LHToolkit;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;

/// <summary>
/// The builders only create objects and link fields; every object comes from Go, and UI objects
/// from Ui, which adds a RectTransform so Program's show command lists their trees.
/// </summary>
public static class Scenes
{
    /// <summary>Build indices double as level numbers, as UIController expects.</summary>
    public static readonly (string name, Action build)[] BuildList = new[] { ("Splash", (Action)Splash) }
        .Concat(Enumerable.Range(1, 10).Select(n => ("Level_" + n, (Action)(() => Level(n)))))
        .Append(("1-Menu", Menu)).ToArray();

    /// <summary>
    /// Splash is BuildList index 0; Level_1 to Level_10 take indices 1 to 10, so a level's index
    /// equals its number, and 1-Menu comes last at index 11.
    /// </summary>
    static void Splash()
    {
        var canvas = Ui("Canvas");
        var splash = Ui("Splash", canvas).AddComponent<SplashController>();
        splash.isSplash = true;
        // The fade starts closed, so its first OpenCloseObjectAnimation activates it.
        splash.FadeObject = Tween("Fade", canvas, false);
        Go("ChartboostTimer");
    }

    static void Menu()
    {
        var canvas = Ui("Canvas");
        var home = Ui("Menu", canvas).AddComponent<HomeButtonControllers>();
        home.FadeObject = Tween("Fade", canvas, false);
        home.MainMenuPanel = Ui("Main_Menu", canvas, false);
        // The four menu buttons start closed and each gets an AnimDelay; MainMenuAnim keeps them
        // in this order, Btn_Play first.
        var items = home.MainMenuPanel.AddComponent<MainMenuAnim>().MenuItems = new[] { "Btn_Play", "Btn_Rate_Us", "Btn_More_Games", "Btn_Policy" }
            .Select(item => Tween(item, home.MainMenuPanel, false).AddComponent<AnimDelay>()).ToArray();
        for (int i = 0; i < items.Length; i++)
        {
            // Delays grow by 0.1 per item: 0.1, 0.2, 0.3 and 0.4 for Btn_Play through Btn_Policy,
            // so the items open one after another.
            items[i].delay = 0.1f * (i + 1);
        }
        home.GameLoadingPanel = Ui("Loading_Panel", canvas, false);
        var loading = home.GameLoadingPanel.AddComponent<SplashController>();
        // The loading panel's SplashController names its own panel as PreviousPanel and the main
        // menu as CurrentPanel, and shares the menu's fade object.
        loading.PreviousPanel = home.GameLoadingPanel;
        loading.CurrentPanel = home.MainMenuPanel;
        loading.FadeObject = home.FadeObject;
        home.LevelSelectPanel = Ui("Level_Select", canvas, false);
        // Ten level buttons, all built non-interactable so show prints them as locked; Levels
        // holds their GameObjects in level order, index 0 for Btn_Level_1.
        home.LevelSelectPanel.AddComponent<LevelChecker>().Levels = Enumerable.Range(1, 10)
            .Select(n => Ui<Button>("Btn_Level_" + n, home.LevelSelectPanel)).Select(b => { b.interactable = false; return b.gameObject; }).ToArray();
        home.LevelLoadPanel = Ui("Level_Load", canvas, false);
        home.AsyncProgress = Ui<Text>("Txt_Progress", home.LevelLoadPanel);
        home.LoadImage = Ui<Image>("Progress_Bar", home.LevelLoadPanel);

        var exitCanvas = Ui("Exit_Canvas");
        exitCanvas.AddComponent<exit>().ExitPanel = Tween("Exit_Panel", exitCanvas, false);

        // The other menu panel set, driven by ButtonControllers.
        var alt = Ui("Alt_Canvas");
        // Unlike the main menu, this set starts with its main panel and both item tweens open.
        var buttons = alt.AddComponent<ButtonControllers>();
        buttons.MainMenuPanel = Ui("Alt_Main_Menu", alt);
        buttons.MainMenuItems = new[] { Tween("Alt_Btn_Play", buttons.MainMenuPanel, true), Tween("Alt_Btn_Back", buttons.MainMenuPanel, true) };
        buttons.LevelSelectPanel = Ui("Alt_Level_Select", alt, false);
        buttons.GamePlayScreen = Ui("Alt_Game_Screen", alt, false);
        buttons.LevelNameText = Ui<Text>("Alt_Level_Name", buttons.GamePlayScreen);
        buttons.FadeObject = Tween("Alt_Fade", alt, false);
    }

    /// <summary>The ten levels share this layout; each mechanic waits inactive for its zone.</summary>
    static void Level(int n)
    {
        // Only the chapter text depends on n; every other object and value is the same for all ten
        // levels.
        var canvas = Ui("Canvas");
        var ui = Ui("UI", canvas).AddComponent<UIController>();
        var gm = Go("GameManager").AddComponent<GameManager>();
        ui.GM = gm;
        // UIController and GameManager point at each other through GM and uicontroller.
        gm.uicontroller = ui;
        // For Level_3 this reads "Chapter 3".
        gm.Txt_Chapter = "Chapter " + n;
        gm.Txt_LvlDescription = "Break out of the cell block.";
        gm.InstructionText = "Get out of the cell.";
        gm.Story = new[] { "Tony: One guard at the door.", "Jhony: Stay low." };
        gm.ActivateCompanion = true;
        // Two objects tagged Enemy are built below, Guard and Guard_2.
        gm.LevelEnemies = 2;
        ui.TC = Go("Touch_Controller").AddComponent<TouchController>();
        ui.TC.sticks = new[] { new TouchStick() };
        ui.Crouch = Art("Crouch");
        ui.Stand = Art("Stand");
        ui.Run = Art("Run");
        // The four sprites are named blanks; show prints them as "sprite Stand" and the like.
        ui.Walk = Art("Walk");

        ui.Level_Start = Ui("Level_Start", canvas, false);
        var startAnim = Tween("Panel_Anim", ui.Level_Start, true);
        ui.Txt_Chapter = Ui<Text>("Txt_Chapter", startAnim);
        ui.Txt_LvlDescription = Ui<Text>("Txt_LvlDescription", startAnim);
        ui.Level_Pause = Ui("Level_Pause", canvas, false);
        // Level_Pause gets its own Panel_Anim with the same name as the one under Level_Start, so
        // a lookup by that name depends on which is active.
        Tween("Panel_Anim", ui.Level_Pause, true);
        ui.Level_Complete = Ui("Level_Complete", canvas, false);
        ui.LastPanel = Ui("Last_Panel", canvas, false);
        ui.Level_Fail = Ui("Level_Fail", canvas, false);
        ui.Txt_Level_Failed = Ui<Text>("Txt_Level_Failed", ui.Level_Fail);
        ui.Level_Load = Ui("Level_Load", canvas, false);
        ui.FocusPanel = Ui("Focus_Panel", canvas, false);

        // The HUD starts inactive; the story's ObjectToActivate below names it.
        var hud = ui.InGame = Ui("HUD", canvas, false);
        ui.B_Pause = Ui("Btn_Pause", hud);
        ui.Txt_Task = Ui<Text>("Txt_Task", hud);
        // Bar makes Tony_Health_Bar as the background, handed back through out, with
        // Tony_Health_Fill as its Image child, which is returned.
        ui.Tony_Health_Fill_Image = Bar("Tony_Health", hud, out ui.Tony_Health_Bar_Bg);
        ui.Jhony_Health_Fill_Image = Bar("Jhony_Health", hud, out ui.Jhony_Health_Bar_Bg);
        ui.Companion_Tony_Health_Fill_Image = Bar("Companion_Tony_Health", hud, out ui.Companion_Tony_Health_Bar_Bg);
        ui.Companion_Jhony_Health_Fill_Image = Bar("Companion_Jhony_Health", hud, out ui.Companion_Jhony_Health_Bar_Bg);
        ui.MiniMap = Ui("MiniMap", hud);
        ui.MiniMap.AddComponent<MarkerGroup>();
        ui.Txt_Crouch = Ui("Txt_Crouch", hud, false);
        ui.Txt_Sneak = Ui("Txt_Sneak", hud, false);
        ui.Txt_Shackle = Ui("Txt_Shackle", hud, false);
        var controls = ui.TopDownController = Ui("TopDown_Controls", hud);
        // TopDownScene and Car_Scene each hold a single group: the on-foot controls here and the
        // car controls below.
        ui.TopDownScene = new[] { controls };
        ui.Btn_Crouch = Ui<Image>("Btn_Crouch", controls).gameObject;
        // Btn_Crouch starts with the Stand sprite and Btn_Run with the Run sprite.
        ui.Btn_Crouch.GetComponent<Image>().sprite = ui.Stand;
        ui.Btn_Run = Ui<Image>("Btn_Run", controls).gameObject;
        ui.Btn_Run.GetComponent<Image>().sprite = ui.Run;
        // The stealth, shackle and car buttons start hidden inside the otherwise active controls.
        ui.Btn_Stealth = Ui("Btn_Stealth", controls, false);
        ui.Btn_Shackle = Ui("Btn_Shackle", controls, false);
        ui.Btn_EnterCar = Ui("Btn_Enter_Car", controls, false);
        var carControls = Ui("Car_Controls", hud, false);
        ui.Car_Scene = new[] { carControls };
        ui.Btn_ExitCar = Ui("Btn_Exit_Car", carControls, false);

        ui.Dialogues = Ui("Dialogues", canvas, false);
        ui.Dialogues.AddComponent<Image>();
        var story = Ui("Instructions", ui.Dialogues, false).AddComponent<Instructions>();
        // Dialogues_Panel gets the story object through _Instruction; that object is itself
        // inactive under the inactive Dialogues.
        ui.Dialogues.AddComponent<Dialogues_Panel>()._Instruction = story.gameObject;
        story.UC = ui;
        story.txt = Ui<Text>("Txt_Story", story.gameObject);
        story.NextBtn = Ui("Btn_Next", story.gameObject, false);
        story.ObjectToActivate = new[] { hud };
        story.ObjectToDeActivate = new[] { ui.Dialogues };

        var chase = Ui("Chase_Bar", canvas, false).AddComponent<Car_Distance_Calculator>();
        // The bar's Image sits on the chase object itself; Zone_Chase activates that object.
        chase.Distance_Bar = chase.gameObject.AddComponent<Image>();
        // AI_Car is placed 50 units from the car below, half of this distance.
        chase.Minimun_Distance = 100;
        chase.LoosingTarget = Ui("Txt_Losing_Target", chase.gameObject, false);
        chase.TargetWillDetectYou = Ui("Txt_Will_Detect_You", chase.gameObject, false);
        var fuel = Ui("Fuel_Bar", canvas, false).AddComponent<Fuel_Bar>();
        fuel.Fuel_Bar_Image = fuel.gameObject.AddComponent<Image>();
        // The fuel bar likewise carries its own Image; Zone_Fuel activates it.
        fuel.Total_Fuel = 3;
        var timer = Ui("Timer", canvas, false).AddComponent<Timer>();
        timer.Timer_Text = timer.gameObject.AddComponent<Text>();
        // The timer starts at 125 and is activated by the in-game instructions, which
        // Zone_Instructions activates in turn.
        timer.TimeRemaining = 125;
        var inGame = Ui("In_Game_Instructions", hud, false).AddComponent<In_Game_Instructions>();
        inGame.Story = new[] { "The alarm is on.", "Find the gate." };
        inGame.txt = Ui<Text>("Txt_In_Game", inGame.gameObject);
        inGame.NextBtn = Ui("Btn_In_Game_Next", inGame.gameObject, false);
        inGame.ObjectToActivate = new[] { timer.gameObject };
        inGame.Objective = "Reach the gate in time.";
        // Current_Text is the same Text as UIController's Txt_Task.
        inGame.Current_Text = ui.Txt_Task;

        var cutScene = Ui("CutScene", canvas, false);
        var actor = Go("CutScene_Actor", cutScene);
        actor.AddComponent<Animator>();
        actor.AddComponent<CutSceneRandomAnimation>();
        var frozen = Go("CutScene_Frozen", cutScene);
        frozen.AddComponent<Animator>();
        // CutScene_Frozen gets TimeToStop 3, while CutScene_Actor carries CutSceneRandomAnimation.
        frozen.AddComponent<CutSceneStopAnim>().TimeToStop = 3;
        var skip = Ui("Btn_Skip", cutScene, false).AddComponent<CutScene_Skip>();
        skip.FadeObj = Ui("CutScene_Fade", cutScene, false);
        skip.FadeObj.AddComponent<Image>();
        var cutFade = skip.FadeObj.AddComponent<CutSceneFade>();
        // The fade lists both cutscene actors to deactivate and has Win set.
        cutFade.ObjectToDeactivate = new[] { actor, frozen };
        cutFade.Win = true;
        var cutStory = Ui("Txt_CutScene", cutScene).AddComponent<CutSceneStory>();
        cutStory.txt = cutStory.gameObject.AddComponent<Text>();
        cutStory.Story = new[] { "Night in cell block C.", "The lights go out." };
        cutStory.ObjectsToActivate = new[] { skip.gameObject };
        // The cutscene story activates the skip button and deactivates its own object.
        cutStory.ObjectsToDeActivate = new[] { cutStory.gameObject };

        // The lock puzzle starts inactive; Fade_Call_Bomb holds it as BombObj, and
        // LHContainer.Activate turns it on.
        var lockPuzzle = Ui("Lock", canvas, false).AddComponent<LHContainer>();
        var fade = gm.Fade_Screen = Ui("Fade_Screen", canvas);
        // Fade_Screen is active but fully transparent, so show prints "Fade_Screen alpha 0".
        fade.AddComponent<Image>().canvasRenderer.SetAlpha(0f);
        fade.AddComponent<Fade_>().Wait_Time = 2;
        fade.GetComponent<Fade_>().Text_Info = Ui<Text>("Txt_Fade_Info", fade);
        // FadeImage is a separate image, left at alpha 1.
        ui.FadeImage = Ui<Image>("Fade", canvas);

        // Bullet_Mark sits far off at (0, 0, -100) and is the one BulletObj shared by the guard
        // and both companions.
        var bullet = Go("Bullet_Mark").At(0, -100);
        gm.Companion_Big_Brother = Companion("Companion_Big_Brother", bullet).At(0, 0);
        // Companions stand at z 0 and z 2; gm.Companion starts as the small brother's companion.
        gm.Companion_Small_Brother = Companion("Companion_Small_Brother", bullet).At(0, 2);
        gm.Companion = gm.Companion_Small_Brother;
        gm.Big_Brother = Brother("Big_Brother");
        // Big_Brother keeps the position Go gives it; Small_Brother goes to (0, 0, 2).
        gm.Small_Brother = Brother("Small_Brother").At(0, 2);

        // Player_Reference starts inactive with SmallBrother set; Zone_Brother activates it.
        var reference = Go("Player_Reference", null, false).AddComponent<Player_Reference>();
        reference.GM = gm;
        reference.SmallBrother = true;
        // Spawn_Point waits inactive at (5, 0, 5) until Zone_Fade activates it.
        var spawn = Go("Spawn_Point", null, false).At(5, 5);
        spawn.AddComponent<Positions_Offset>();
        var dropped = Go("Dropped_Key", null, false);
        // The dropped key's Object_Ps is Key_Spot at (1, 0, 5), a separate active object.
        dropped.AddComponent<Drop_Object>().Object_Ps = Go("Key_Spot").At(1, 5).transform;
        var removeChase = Go("Remove_Chase", null, false).AddComponent<Remove_Chase>();
        removeChase.AI_Com_Big = gm.Companion_Big_Brother.GetComponent<v_AICompanion>();
        removeChase.AI_Com_Small = gm.Companion_Small_Brother.GetComponent<v_AICompanion>();
        var taskCall = Go("Fade_Call_Task", null, false).AddComponent<Fade_Call>();
        // Both Fade_Call objects start inactive; the guard's death activates this one.
        taskCall.Change_Instructions = true;
        taskCall.Text_Instruction = "Get to the yard.";
        var bombCall = Go("Fade_Call_Bomb", null, false).AddComponent<Fade_Call>();
        bombCall.IsLastScene = true;
        bombCall.BombObj = lockPuzzle;
        // The bomb waits inactive at (30, 0, 0); its camera is 5 units behind it on z, and
        // RotateBomb shares the level's TouchController.
        gm.Bomb_Obj = Go("Bomb", null, false).At(30, 0);
        var rotate = gm.Bomb_Obj.AddComponent<RotateBomb>();
        rotate.TC = ui.TC;
        rotate.cameraObject = Go("Bomb_Camera").At(30, -5).transform;
        gm.Blast_Obj = Go("Blast", null, false);

        var guard = Go("Guard");
        // EnemyLookAt picks the nearer Enemy: from Small_Brother at (0, 0, 2), Guard at (0, 0, 5)
        // is 3 away and Guard_2 at (20, 0, 0) about 20.1, so Guard is chosen.
        guard.tag = "Enemy";
        guard.AddComponent<CapsuleCollider>();
        guard.AddComponent<Rigidbody>();
        guard.AddComponent<Animator>();
        guard.AddComponent<NavMeshAgent>();
        guard.AddComponent<AudioSource>();
        guard.AddComponent<MapMarker>();
        var ai = guard.AddComponent<v_AIController>();
        ai.currentHealth = 100;
        var fire = guard.AddComponent<Enemy_Fire>();
        // Gun adds Guard_Gun with an inactive Muzzle_Flash under it; Guard_Origin is a separate
        // child.
        fire.Gun = Gun("Guard", guard);
        fire.Origin = Go("Guard_Origin", guard).transform;
        fire.BulletObj = bullet;
        var surrender = guard.AddComponent<GetHealth>();
        surrender.AI = ai;
        surrender.Dialogues = Ui("Guard_Dialogue", canvas, false);
        // The surrender script gets its own inactive dialogue and the on-foot controls.
        surrender.Btns = controls;
        Go("Stealth_Zone", guard).AddComponent<Stealth_Trigger>().isFirstLevel = true;
        var backVision = Go("Back_Vision", guard);
        backVision.AddComponent<Backward_Vision>();
        var dead = guard.AddComponent<OnEnemyDead>();
        dead.ObjectsToActivate = new[] { dropped, removeChase.gameObject, taskCall.gameObject };
        // This guard's death activates the key, Remove_Chase and the task Fade_Call; the activate
        // and enableAfter arrays are both three long, the deactivate and disableAfter arrays both
        // one.
        dead.enableAfter = new[] { OnEnemyDead.EnabelAfter.ThisEnemyKilled, OnEnemyDead.EnabelAfter.NoOfEnemyKilled, OnEnemyDead.EnabelAfter.AllEnemyKilled };
        dead.NoOfEnemies = 1;
        dead.ObjectsToDeActivate = new[] { backVision };
        dead.disableAfter = new[] { OnEnemyDead.DisableAfter.ThisEnemyKilled };
        dead.ToDestroy = true;
        dead.DestroyTime = 10;
        dead.RemoveMarker = true;
        // At (0, 0, 5) a ray cast from here toward -z starts inside the guard's own capsule, which
        // Physics.Raycast skips, and meets the radius 0.5 capsules at z 2 first, at distance 2.5
        // and point (0, 0, 2.5).
        guard.At(0, 5);
        var guard2 = Go("Guard_2");
        guard2.tag = "Enemy";
        guard2.AddComponent<CapsuleCollider>();
        // Guard_2 gets only a collider, an OnEnemyDead left at its defaults, and Shackle_Zone.
        guard2.AddComponent<OnEnemyDead>();
        Go("Shackle_Zone", guard2).AddComponent<Shackle_Trigger>();
        guard2.At(20, 0);

        var car = Go("Car");
        // The car starts kinematic with its driving input off.
        car.AddComponent<Rigidbody>().isKinematic = true;
        car.AddComponent<VehicleStandardInput>().enabled = false;
        var follow = car.AddComponent<Vehicle_Fallow_>();
        follow.target = Go("Camera_Target", car).transform;
        // The camera points are children of the car; VehicleCameraController on Car_Camera has
        // fields of the same names.
        follow.targetFixedPosition = Go("Camera_Fixed", car).transform;
        car.AddComponent<Damage_Bar>().Object_ToDeactivate = new[] { carControls };
        // Car_Gate's prompt is the hidden Btn_Enter_Car.
        Go("Car_Gate", car).AddComponent<OnCollision>().Prompt = ui.Btn_EnterCar;
        car.At(10, 0);
        gm.VCC = Go("Car_Camera").AddComponent<VehicleCameraController>();
        chase.Player = car;
        // The chase compares the car at (10, 0, 0) with AI_Car at (10, 0, 50).
        chase.AI_Car = Go("AI_Car").At(10, 50);

        // Every zone watches the Player tag; the win and lose zones activate nothing.
        Zone("Zone_Win").WinTrigger = true;
        Zone("Zone_Lose").LooseTrigger = true;
        var fadeZone = Zone("Zone_Fade", spawn);
        fadeZone.Use_Fade = true;
        fadeZone.Fade_Text = "Later that night...";
        var gunZone = Zone("Zone_Gun");
        gunZone.Activate_Gun = true;
        gunZone.ToDestroy = true;
        Zone("Zone_Punch").Activate_Punch = true;
        var lift = Zone("Zone_Lift");
        lift.MakeChild = true;
        lift.StopPlayerMovement = true;
        Zone("Zone_Ground").RemoveChild = true;
        var kill = Zone("Zone_Kill");
        kill.Call_OnEnemyDead = true;
        // Zone_Kill carries its own OnEnemyDead for Call_OnEnemyDead.
        kill.gameObject.AddComponent<OnEnemyDead>();
        // The remaining zones each activate one waiting object: the chase bar, fuel bar, in-game
        // instructions, cutscene, bomb Fade_Call and Player_Reference.
        Zone("Zone_Chase", chase.gameObject);
        Zone("Zone_Fuel", fuel.gameObject);
        Zone("Zone_Instructions", inGame.gameObject);
        Zone("Zone_CutScene", cutScene);
        Zone("Zone_Bomb", bombCall.gameObject);
        Zone("Zone_Brother", reference.gameObject);
    }

    static GameObject Brother(string name)
    {
        var brother = Go(name);
        brother.tag = "Player";
        brother.AddComponent<CapsuleCollider>();
        var health = brother.AddComponent<vTopDownController>();
        // The chained assignment sets maxHealth to 120 and then currentHealth to the same 120.
        health.currentHealth = health.maxHealth = 120;
        brother.AddComponent<EnemyLookAt>();
        // The gun, such as Big_Brother_Gun, starts inactive, so Character_Weapons begins in punch
        // mode until Gun_Only or ChangeWeapon shows it; it has no Muzzle_Flash, unlike those made
        // by Gun.
        brother.AddComponent<Character_Weapons>().Gun = Go(name + "_Gun", brother, false);
        return brother;
    }

    static GameObject Companion(string name, GameObject bullet)
    {
        var companion = Go(name);
        // Companions are tagged CompanionAI, not Player, and health is set the same way as for the
        // brothers.
        companion.tag = "CompanionAI";
        companion.AddComponent<CapsuleCollider>();
        var ai = companion.AddComponent<v_AICompanion>();
        ai.currentHealth = ai.maxHealth = 120;
        ai.patrolSpeed = 0.8f;
        var fire = companion.AddComponent<Companion_Fire>();
        fire.Gun = Gun(name, companion);
        fire.Origin = Go(name + "_Origin", companion).transform;
        fire.BulletObj = bullet;
        return companion;
    }

    static GameObject Gun(string owner, GameObject parent)
    {
        var gun = Go(owner + "_Gun", parent);
        // The muzzle flash starts hidden.
        Go("Muzzle_Flash", gun, false);
        return gun;
    }

    static TriggerSystem Zone(string name, params GameObject[] activate)
    {
        // A zone is a plain object with no RectTransform, so show never lists it.
        var zone = Go(name).AddComponent<TriggerSystem>();
        zone.Tag = "Player";
        // With no extra arguments params gives an empty array, not null, so Zone_Win's list is
        // empty.
        zone.ObjectsToActivate = activate;
        return zone;
    }

    static Image Bar(string name, GameObject parent, out GameObject background)
    {
        background = Ui(name + "_Bar", parent);
        return Ui<Image>(name + "_Fill", background);
    }

    static GameObject Tween(string name, GameObject parent, bool open)
    {
        // open decides whether the tween object starts active.
        var go = Ui(name, parent, open);
        go.AddComponent<EasyTween>();
        return go;
    }

    static Sprite Art(string name)
    {
        // A blank sprite carrying only a name.
        return new Sprite { name = name };
    }

    static T Ui<T>(string name, GameObject parent) where T : Component
    {
        return Ui(name, parent).AddComponent<T>();
    }

    static GameObject Ui(string name, GameObject parent = null, bool active = true)
    {
        return Go(name, parent, active, typeof(RectTransform));
    }

    static GameObject Go(string name, GameObject parent = null, bool active = true, params Type[] components)
    {
        // Unity's constructor adds the listed component types.
        var go = new GameObject(name, components);
        // A null parent leaves the object at the root.
        go.transform.parent = parent?.transform;
        go.SetActive(active);
        return go;
    }

    static GameObject At(this GameObject go, float x, float z)
    {
        // y is always 0 and the method returns go so calls chain: Go("Key_Spot").At(1, 5) gives
        // (1, 0, 5).
        go.transform.position = new Vector3(x, 0f, z);
        return go;
    }
}
