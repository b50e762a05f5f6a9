/*
 * Runs one level. On Awake it resets the per-run statics, activates the chosen brother (and, if
 * enabled, the AI companion standing in for the other one), fills the UI texts and starts the
 * opening fade. Other scripts signal it mostly through static fields and static methods
 * (Level_Complete, Level_Failed, Activate_Bomb, Activate_Blast, RemoveFallow). Update polls these
 * each frame and clears each one after acting on it. UI buttons call the instance methods to
 * switch brother, toggle run or crouch, and pass combat actions to the current player's
 * components. TopDownToCar and CarToTopDown swap the on-foot and driving scene objects behind a
 * fade, and FixedUpdate shows the exit-car button only while the car is nearly still.
 */
using Invector.CharacterController;
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameManager : MonoBehaviour
{

    /// <summary>
    /// Picks which branch Select_Player takes; Car only sets Current_Player and leaves the
    /// brothers, bars and companions untouched.
    /// </summary>
    public enum Players { BigBrother, SmallBrother, Car };
    public Players SelectedPlayer;

    public GameObject Big_Brother;
    public GameObject Small_Brother;
    public GameObject Car;

    /// <summary>
    /// Static so other scripts such as TriggerSystem can reach the active character; Select_Player
    /// assigns it.
    /// </summary>
    public static GameObject Current_Player;
    public bool ActivateCompanion;
    public GameObject Companion_Big_Brother, Companion_Small_Brother;

    /// <summary>
    /// Raised by RemoveFallow; Update applies it once and clears it.
    /// </summary>
    static bool UpdateFallowState = false;
    public static bool Fallow_Player = true;

    //Health Bar
    public static Image Current_Fill_Image;
    /// <summary>
    /// Targets of UpdateHealthBar and UpdateCompanionHealthBar; Select_Player repoints them on
    /// every switch and must do so before those methods are called.
    /// </summary>
    public static Image Current_Companion_Fill_Image;

    public UIController uicontroller;
    /// <summary>
    /// Static copy of uicontroller made in Awake so that the static helpers can reach the UI; it is
    /// null until some GameManager has run Awake.
    /// </summary>
    public static UIController UC;

    /// <summary>
    /// Raised by other scripts and consumed by Update, which starts the matching coroutine and
    /// clears the flag; raising it again later starts another run of the coroutine.
    /// </summary>
    public static bool Level_Complete;
    public static bool Level_Failed;

    //No Of Enemes
    public int LevelEnemies;
    /// <summary>
    /// EnemiesToKill is copied from LevelEnemies in Awake, where EnemiesKilled is also reset to 0.
    /// </summary>
    public static int EnemiesKilled;
    public static int EnemiesToKill;

    //Task
    public string Txt_Chapter;
    public string Txt_LvlDescription;
    public string StartPanelText;
    public string InstructionText;

    //Crouch
    public static bool C;
    public static bool IsCrouch;
    public EVP.VehicleCameraController VCC;
    /// <summary>
    /// Set by OnCollision when the player touches a gate. TopDownToCar treats this object's parent
    /// as the car, so that parent needs a Rigidbody, a VehicleStandardInput and a Vehicle_Fallow_.
    /// </summary>
    public static GameObject Current_Car_Gate;
    public static GameObject Current_Car;
    Rigidbody Current_Car_Rigidbody;

    /// <summary>
    /// True only between TopDownToCar and CarToTopDown; FixedUpdate reads Current_Car_Rigidbody
    /// only while it is set.
    /// </summary>
    [HideInInspector]
    public bool Check_Car_Speed = false;

    public string[] Story;

    public static bool Run_ = false;
    public static string MenuScreen = string.Empty;

    //Enable And Disable
    public GameObject Fade_Screen;
    /// <summary>
    /// Taken from Fade_Screen in Awake; ReturnFromLock and TriggerSystem call Fade_Func through it.
    /// </summary>
    public static Fade_ Fade_Script;
    public GameObject[] ActivateOnCar;
    public GameObject[] DeActivateOnCar;
    public bool ActivateObj;
    /// <summary>
    /// Cleared by a TriggerSystem with StopPlayerMovement, and set again by Awake, RemoveFocus and
    /// any other trigger entry.
    /// </summary>
    public static bool AllowMovement = true;

    //Game Status
    public static bool GameOver;

    /// <summary>
    /// Text that LevelFail shows; set it before raising Level_Failed.
    /// </summary>
    public static string LevelFailed_Cause;
    public GameObject Companion;
    /// <summary>
    /// Awake overwrites this only when Companion is assigned, so a null Companion leaves whatever
    /// value was stored before.
    /// </summary>
    public static GameObject _Companion;

    public GameObject Bomb_Obj;
    public GameObject Blast_Obj;

    /// <summary>
    /// One-shot requests handled by Update, which clears each flag after acting on it.
    /// </summary>
    public static bool Activate_Bomb;
    public static bool Activate_Blast;

    void Awake()
    {
        if (Companion != null)
        {
            _Companion = Companion;
        }

        // Statics survive scene loads, so these are reset here. Level_Complete, Level_Failed and
        // the other statics are not reset.
        Run_ = false;
        GameOver = false;
        AllowMovement = true;
        EnemiesKilled = 0;
        IsCrouch = false;

        // Select_Player reads the instance uicontroller rather than UC, so it can run before UC is
        // assigned here.
        Select_Player();

        UC = uicontroller;
        EnemiesToKill = LevelEnemies;
        UC.Txt_Task.text = InstructionText;
        UC.Txt_Chapter.text = Txt_Chapter;
        UC.Txt_LvlDescription.text = Txt_LvlDescription;

        Fade_Script = Fade_Screen.GetComponent<Fade_>();

        // Starts fully black, fades out over two seconds, and shows the Level_Start panel after
        // one second.
        StartCoroutine("LevelStart");

    }

    /// <summary>
    /// Shows the health bars of the selected brother and hides the other brother. With a companion,
    /// the hidden brother's AI copy is shown and the two trade places and health. Example: when
    /// switching to BigBrother, Big_Brother moves to where Companion_Big_Brother stood, and
    /// Companion_Small_Brother moves to where Small_Brother stood. The two visible characters
    /// therefore keep the same two spots.
    /// </summary>
    public void Select_Player()
    {

        if (SelectedPlayer == Players.BigBrother)
        {
            uicontroller.Tony_Health_Bar_Bg.SetActive(true);
            uicontroller.Jhony_Health_Bar_Bg.SetActive(false);

            Current_Fill_Image = uicontroller.Tony_Health_Fill_Image;

            Small_Brother.SetActive(false);
            Big_Brother.SetActive(true);
            Current_Player = Big_Brother;
            if (ActivateCompanion)
            {

                Companion_Small_Brother.SetActive(true);
                Companion_Big_Brother.SetActive(false);
                Big_Brother.transform.position = Companion_Big_Brother.transform.position;

                Companion_Small_Brother.transform.position = Small_Brother.transform.position;


                uicontroller.Companion_Tony_Health_Bar_Bg.SetActive(false);
                uicontroller.Companion_Jhony_Health_Bar_Bg.SetActive(true);

                Current_Companion_Fill_Image = uicontroller.Companion_Jhony_Health_Fill_Image;


                // Health follows the character: the companion takes the outgoing player's health,
                // and the incoming player takes its companion's health. Each bar is then redrawn
                // from that value.
                Companion_Small_Brother.GetComponent<v_AICompanion>().currentHealth = Small_Brother.GetComponent<vTopDownController>().currentHealth;
                UpdateCompanionHealthBar(Companion_Small_Brother.GetComponent<v_AICompanion>().currentHealth, Companion_Small_Brother.GetComponent<v_AICompanion>().maxHealth);

                Big_Brother.GetComponent<vTopDownController>().currentHealth = Companion_Big_Brother.GetComponent<v_AICompanion>().currentHealth;
                UpdateHealthBar(Big_Brother.GetComponent<vTopDownController>().currentHealth, Big_Brother.GetComponent<vTopDownController>().maxHealth);



            }



        }
        else if (SelectedPlayer == Players.SmallBrother)
        {
            uicontroller.Jhony_Health_Bar_Bg.SetActive(true);
            uicontroller.Tony_Health_Bar_Bg.SetActive(false);

            Current_Fill_Image = uicontroller.Jhony_Health_Fill_Image;

            Big_Brother.SetActive(false);
            Small_Brother.SetActive(true);
            Current_Player = Small_Brother;

            if (ActivateCompanion)
            {
                Companion_Small_Brother.SetActive(false);
                Companion_Big_Brother.SetActive(true);
                Small_Brother.transform.position = Companion_Small_Brother.transform.position;

                Companion_Big_Brother.transform.position = Big_Brother.transform.position;

                uicontroller.Companion_Tony_Health_Bar_Bg.SetActive(true);
                uicontroller.Companion_Jhony_Health_Bar_Bg.SetActive(false);

                Current_Companion_Fill_Image = uicontroller.Companion_Tony_Health_Fill_Image;

                Companion_Big_Brother.GetComponent<v_AICompanion>().currentHealth = Big_Brother.GetComponent<vTopDownController>().currentHealth;
                UpdateCompanionHealthBar(Companion_Big_Brother.GetComponent<v_AICompanion>().currentHealth, Companion_Big_Brother.GetComponent<v_AICompanion>().maxHealth);

                Small_Brother.GetComponent<vTopDownController>().currentHealth = Companion_Small_Brother.GetComponent<v_AICompanion>().currentHealth;
                UpdateHealthBar(Small_Brother.GetComponent<vTopDownController>().currentHealth, Small_Brother.GetComponent<vTopDownController>().maxHealth);
            }
        }
        else if (SelectedPlayer == Players.Car)
        {
            // Does not activate Car or touch any bar; Current_Player simply points at it.
            Current_Player = Car;
        }
    }



    public void Change_Character()
    {
        StartCoroutine("Switch_Player");
    }


    /// <summary>
    /// The swap happens one second into the two-second fade to black, then the screen fades back
    /// in. Only the two brothers alternate; with Car selected, Select_Player just runs again
    /// unchanged.
    /// </summary>
    IEnumerator Switch_Player()
    {

        FadeToBlack(UC.FadeImage);

        yield return new WaitForSeconds(1f);

        if (SelectedPlayer == Players.BigBrother)
        {
            SelectedPlayer = Players.SmallBrother;
        }
        else if (SelectedPlayer == Players.SmallBrother)
        {
            SelectedPlayer = Players.BigBrother;
        }

        Select_Player();

        FadeFromBlack(UC.FadeImage);

        yield return new WaitForSeconds(1f);

    }

    /// <summary>
    /// Fill is the plain ratio, e.g. 40 of 100 gives 0.4. This is float division, so a TotalHealth
    /// of 0 yields infinity or NaN instead of throwing.
    /// </summary>
    public static void UpdateHealthBar(float CurrentHealth, float TotalHealth)
    {
        Current_Fill_Image.fillAmount = CurrentHealth / TotalHealth;
    }

    public static void UpdateCompanionHealthBar(float CurrentHealth, float TotalHealth)
    {
        Current_Companion_Fill_Image.fillAmount = CurrentHealth / TotalHealth;
    }


    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

        // Each flag is cleared right after its coroutine starts, so one request produces exactly
        // one sequence.
        if (Level_Complete)
        {
            StartCoroutine("LevelComplete");
            Level_Complete = false;
        }

        if (Level_Failed)
        {
            StartCoroutine("LevelFail");
            Level_Failed = false;
        }

        // RemoveFallow is static, so the state change is deferred to this Update. It is applied to
        // Companion_Small_Brother's v_AICompanion.
        if (UpdateFallowState)
        {
            if (Fallow_Player == true)
            {
                Companion_Small_Brother.GetComponent<v_AICompanion>().companionState = v_AICompanion.CompanionState.Follow;
            }
            else
            {
                Companion_Small_Brother.GetComponent<v_AICompanion>().companionState = v_AICompanion.CompanionState.Stay;
            }
            UpdateFallowState = false;
        }

        // The blast counts as a failure: ReturnFromLock(false) hides the HUD and, in the listed
        // scenes, fails the level with the wire message.
        if (Activate_Blast)
        {
            Blast_Obj.SetActive(true);
            Activate_Blast = false;
            ReturnFromLock(false);
        }

        // Brings the HUD and minimap back together with the bomb object.
        if (Activate_Bomb)
        {
            uicontroller.InGame.SetActive(true);
            uicontroller.MiniMap.SetActive(true);
            Bomb_Obj.SetActive(true);
            Activate_Bomb = false;
        }

    }

    /// <summary>
    /// These static helpers only toggle UI objects through UC, so they need Awake to have run
    /// first.
    /// </summary>
    public static void StealthButton(bool Condition)
    {
        UC.Btn_Stealth.SetActive(Condition);
    }

    public static void Txt_Crouch(bool Condition)
    {
        UC.Txt_Crouch.SetActive(Condition);
    }

    public static void ShackleButton(bool Condition)
    {
        UC.Btn_Shackle.SetActive(Condition);
    }

    public static void Txt_Shackle(bool Condition)
    {

        UC.Txt_Shackle.SetActive(Condition);
    }

    public static void Txt_Sneak(bool Condition)
    {
        UC.Txt_Sneak.SetActive(Condition);
    }

    /// <summary>
    /// Reparents Obj under the focus panel without remembering its old parent; RemoveFocus always
    /// returns it under UC.TopDownController.
    /// </summary>
    public static void ChangeFoucs(GameObject Obj)
    {
        UC.FocusPanel.SetActive(true);
        Obj.transform.parent = UC.FocusPanel.transform;
    }

    public static void RemoveFocus(GameObject Obj)
    {
        GameManager.AllowMovement = true;
        UC.FocusPanel.SetActive(false);
        Obj.transform.parent = UC.TopDownController.transform;
    }


    void FixedUpdate()
    {
        // The button appears once speed drops to 0.1 world units per second or less and hides
        // above that. Each branch calls SetActive only when the state actually changes.
        if (Check_Car_Speed)
        {
            //Exit Car
            if (Current_Car_Rigidbody.velocity.magnitude <= 0.1f)
            {
                if (!UC.Btn_ExitCar.activeInHierarchy)
                {
                    UC.Btn_ExitCar.SetActive(true);
                }
                
            }
            else if (Current_Car_Rigidbody.velocity.magnitude > 0.1f)
            {
                if (UC.Btn_ExitCar.activeInHierarchy)
                {
                    UC.Btn_ExitCar.SetActive(false);
                }
               
            }
        }

    }


    public static void Change_Task(string task)
    {
        UC.Txt_Task.text = task;
    }

    public IEnumerator LevelStart()
    {
        FadeFromBlack(UC.FadeImage);
        yield return new WaitForSeconds(1f);
        UC.Level_Start.SetActive(true);
    }

    /// <summary>
    /// Marks the game over and disables the first joystick's GUI. After the two-second fade to
    /// black it hands off to UC.LevelComplete.
    /// </summary>
    public IEnumerator LevelComplete()
    {
        GameOver = true;

        UC.TC.sticks[0].DisableGUI();
        FadeToBlack(UC.FadeImage);

        yield return new WaitForSeconds(2f);

        UC.LevelComplete();
    }

    public IEnumerator LevelFail()
    {

        UC.Txt_Level_Failed.text = LevelFailed_Cause;
        GameOver = true;

        UC.TC.sticks[0].DisableGUI();
        FadeToBlack(UC.FadeImage);

        yield return new WaitForSeconds(2f);
        UC.LevelFail();

    }

    /// <summary>
    /// Current_Car_Gate must already be set. The player is parented to the gate and deactivated, so
    /// it rides along with the car unseen. Setting Check_Car_Speed lets FixedUpdate manage the exit
    /// button from the next physics step onward.
    /// </summary>
    public IEnumerator TopDownToCar()
    {
        FadeToBlack(UC.FadeImage);
        UC.TC.sticks[0].DisableGUI();

        yield return new WaitForSeconds(2f);

        for (int i = 0; i < UC.TopDownScene.Length; i++)
        {
            UC.TopDownScene[i].SetActive(false);
        }
        for (int i = 0; i < UC.Car_Scene.Length; i++)
        {
            UC.Car_Scene[i].SetActive(true);
        }

        // The gate's parent is taken as the car; its Rigidbody is cached for FixedUpdate and for
        // CarToTopDown.
        Current_Car = Current_Car_Gate.transform.parent.gameObject;
        Current_Car_Rigidbody = Current_Car.GetComponent<Rigidbody>();

        Current_Player.transform.parent = Current_Car_Gate.transform;
        Current_Car_Gate.transform.parent.GetComponent<EVP.VehicleStandardInput>().enabled = true;
        VCC.target = Current_Car.GetComponent<Vehicle_Fallow_>().target;
        VCC.targetFixedPosition = Current_Car.GetComponent<Vehicle_Fallow_>().targetFixedPosition;
        Current_Car_Rigidbody.isKinematic = false;
        Current_Player.SetActive(false);
        Check_Car_Speed = true;
        // Rotation is zeroed relative to the gate, so the player faces the way the gate faces.
        Current_Player.transform.localEulerAngles = new Vector3(0, 0, 0);
        FadeFromBlack(UC.FadeImage);

        // Cars tagged "InitCar" skip the ActivateOnCar and DeActivateOnCar lists.
        if (ActivateObj && Current_Car.tag != "InitCar")
        {

            for (int i = 0; i < ActivateOnCar.Length; i++)
            {
                ActivateOnCar[i].SetActive(true);
            }

            for (int i = 0; i < DeActivateOnCar.Length; i++)
            {
                DeActivateOnCar[i].SetActive(false);
            }
        }
    }

    /// <summary>
    /// Reverses TopDownToCar. Unparenting keeps world position, so the player reappears wherever
    /// the gate has been carried.
    /// </summary>
    public IEnumerator CarToTopDown()
    {
        FadeToBlack(UC.FadeImage);
        yield return new WaitForSeconds(2f);

        for (int i = 0; i < UC.TopDownScene.Length; i++)
        {
            UC.TopDownScene[i].SetActive(true);
        }
        for (int i = 0; i < UC.Car_Scene.Length; i++)
        {
            UC.Car_Scene[i].SetActive(false);
        }

        UC.TC.sticks[0].EnableGUI();
        // Must come before Current_Car and Current_Car_Rigidbody are nulled below.
        Current_Car.GetComponent<EVP.VehicleStandardInput>().enabled = false;
        Current_Car_Rigidbody.isKinematic = true;
        Current_Player.transform.parent = null;
        Current_Car = null;
        Current_Car_Rigidbody = null;
        Current_Player.SetActive(true);
        Check_Car_Speed = false;
        FadeFromBlack(UC.FadeImage);
        // Hidden here because FixedUpdate stops managing the button once Check_Car_Speed is false.
        UC.Btn_ExitCar.SetActive(false);
    }


    /// <summary>
    /// Resets the image to opaque black at canvas alpha 0, then cross-fades to 1 over two seconds.
    /// Passing false makes the fade follow Time.timeScale, so it stalls while the game is paused at
    /// scale 0.
    /// </summary>
    void FadeToBlack(Image blackScreen)
    {
        blackScreen.color = Color.black;
        blackScreen.canvasRenderer.SetAlpha(0.0f);
        blackScreen.CrossFadeAlpha(1f, 2f, false);
    }

    void FadeFromBlack(Image blackScreen)
    {
        blackScreen.color = Color.black;
        blackScreen.canvasRenderer.SetAlpha(1f);
        blackScreen.CrossFadeAlpha(0f, 2f, false);
    }


    /// <summary>
    /// Both outcomes hide InGame and MiniMap through Fade_Func. The level result is raised only
    /// when the active scene's build index is 2, 7 or 10; in any other scene only the HUD fades.
    /// </summary>
    public static void ReturnFromLock(bool Pass)
    {
        if (Pass)
        {
            Fade_Script.Fade_Func(new GameObject[] { }, new GameObject[] { UC.InGame, UC.MiniMap }, string.Empty);

            if (SceneManager.GetActiveScene().buildIndex == 2 || SceneManager.GetActiveScene().buildIndex == 7 || SceneManager.GetActiveScene().buildIndex == 10)
            {
                Level_Complete = true;
            }

        }
        else
        {
            Fade_Script.Fade_Func(new GameObject[] { }, new GameObject[] { UC.InGame, UC.MiniMap }, string.Empty);

            if (SceneManager.GetActiveScene().buildIndex == 2 || SceneManager.GetActiveScene().buildIndex == 7 || SceneManager.GetActiveScene().buildIndex == 10)
            {
                LevelFailed_Cause = "You cut the wrong wire.";
                Level_Failed = true;
            }

        }

    }


    /// <summary>
    /// These forwarders call GetComponent on Current_Player each time, so the active character must
    /// carry EnemyLookAt or Character_Weapons.
    /// </summary>
    public void Stealth()
    {
        Current_Player.GetComponent<EnemyLookAt>().Stealth_Look_Enemy();
    }

    public void Shackle()
    {
        Current_Player.GetComponent<EnemyLookAt>().Shackle_Look_Enemy();
    }


    public void LookEnemy()
    {
        Current_Player.GetComponent<EnemyLookAt>().Look_Enemy();
    }

    public void Activate_Gun()
    {
        Current_Player.GetComponent<Character_Weapons>().Gun_Only();
    }


    public void Activate_Punch()
    {
        Current_Player.GetComponent<Character_Weapons>().Punch_Only();
    }

    public void ChanageWeapon()
    {

        Current_Player.GetComponent<Character_Weapons>().ChangeWeapon();
    }


    /// <summary>
    /// Running sets both companions' patrolSpeed to 2.5, and walking sets it to 0.8. The button
    /// shows the opposite state's sprite. Both companion fields are used even when
    /// ActivateCompanion is off, so both must be assigned.
    /// </summary>
    public void Run_Toggle()
    {
        if (!Run_)
        {
            UC.Btn_Run.GetComponent<Image>().sprite = UC.Walk;
            Companion_Big_Brother.GetComponent<v_AICompanion>().patrolSpeed = 2.5f;
            Companion_Small_Brother.GetComponent<v_AICompanion>().patrolSpeed = 2.5f;
            Run_ = true;
        }
        else
        {
            UC.Btn_Run.GetComponent<Image>().sprite = UC.Run;
            Companion_Big_Brother.GetComponent<v_AICompanion>().patrolSpeed = 0.8f;
            Companion_Small_Brother.GetComponent<v_AICompanion>().patrolSpeed = 0.8f;
            Run_ = false;
        }
    }


    /// <summary>
    /// IsCrouch always flips, but only with SmallBrother selected does the big-brother companion
    /// change state: it stays while crouched and follows otherwise.
    /// </summary>
    public void Crouch_Toggle()
    {
        IsCrouch = !IsCrouch;

        if (SelectedPlayer == Players.SmallBrother)//Companion big
        {
            if (IsCrouch)
            {
                Companion_Big_Brother.GetComponent<v_AICompanion>().companionState = v_AICompanion.CompanionState.Stay;
            }
            else
            {
                Companion_Big_Brother.GetComponent<v_AICompanion>().companionState = v_AICompanion.CompanionState.Follow;

            }
        }
    }

    /// <summary>
    /// Static, so it only records the request; Update applies it on the next frame.
    /// </summary>
    public static void RemoveFallow(bool Condition)
    {
        Fallow_Player = Condition;
        UpdateFallowState = true;
    }

}
