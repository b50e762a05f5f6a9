/*
 * Handles the in-level UI: the start, pause, complete and fail panels, scene reloads and returns
 * to the menu, and buttons that forward to the GameManager in GM. Completing a level raises the
 * saved LevelsUnlocked count. Ads show when ShowAds is 0, and Firebase Analytics logs progress and
 * clicks. Pausing stops time with Time.timeScale, and each load button restores it before loading
 * a scene. Menu-bound loads write GameManager.MenuScreen first so the menu scene knows which panel
 * to open.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;

public class UIController : MonoBehaviour
{

    /// <summary>
    /// Refrence
    /// </summary>
    public GameManager GM;

    /// <summary>
    /// Level Panel
    /// </summary>

    public GameObject Level_Start;
    public GameObject Level_Complete;
    public GameObject Level_Fail;
    public GameObject Level_Load;
    public GameObject Level_Pause;
    public GameObject B_Pause;

    /// <summary>
    /// Load Async
    /// </summary>

    public Text AsyncProgress;
    public Image AsyncImage;

    AsyncOperation async;

    bool bartrue = false;

    /// <summary>
    /// Next Level Panel
    /// </summary>

    public Text Txt_Chapter;
    public Text Txt_LvlDescription;

    public GameObject LastPanel;


    /// <summary>
    /// Health and Stamina Image
    /// </summary>

    public Image Tony_Health_Fill_Image;
    public Image Jhony_Health_Fill_Image;

    public GameObject Tony_Health_Bar_Bg;
    public GameObject Jhony_Health_Bar_Bg;

    public Image Companion_Tony_Health_Fill_Image;
    public Image Companion_Jhony_Health_Fill_Image;

    public GameObject Companion_Tony_Health_Bar_Bg;
    public GameObject Companion_Jhony_Health_Bar_Bg;

    public Image Stamina_Fill_Image;

    /// <summary>
    /// Car Scene Objects
    /// </summary>

    public GameObject[] Car_Scene; //0 Base, 1 Car, 2 Buttons

    /// <summary>
    /// TopDown Scene Objects
    /// </summary>
    public GameObject[] TopDownScene; //Base

    /// <summary>
    /// TouchController Ref
    /// </summary>
    public TouchController TC;

    /// <summary>
    /// Fade Object
    /// </summary>
    public Image FadeImage;

    /// <summary>
    /// Bottom Buttons
    /// </summary>
    public GameObject Btn_EnterCar;
    public GameObject Btn_ExitCar;
    public GameObject Btn_Stealth;
    public GameObject Btn_Shackle;
    public GameObject Btn_Crouch;
    public GameObject Btn_Run;

    /// <summary>
    /// Dialogue Panel
    /// </summary>
    public GameObject Dialogues;

    /// <summary>
    /// In Game Buttons
    /// </summary>
    public GameObject InGame;

    /// <summary>
    /// Text_Holder
    /// </summary>
    public GameObject Txt_Crouch;
    public GameObject Txt_Sneak;
    public GameObject Txt_Shackle;

    /// <summary>
    /// MiniMap
    /// </summary>
    public GameObject MiniMap;

    /// <summary>
    /// Distance_Calculator
    /// </summary>
    public Image DistanceCalculator;

    /// <summary>
    /// Text
    /// </summary>
    public Text Txt_Level_Failed;
    public Text Txt_Task;

    /// <summary>
    /// Focus_Icon
    /// </summary>
    public GameObject FocusPanel;

    /// <summary>
    /// Top Down Controller
    /// </summary>
    public GameObject TopDownController;

    void Start()
    {
        
    }

    void Update()
    {
        // Return acts like the start button, but only while the start panel is active in the
        // hierarchy.
        if (Input.GetKeyDown(KeyCode.Return))
        {
            if (Level_Start.activeInHierarchy == true)
            {
                Btn_LevelStart();
            }
        }


    }

    /// <summary>
    /// Level COmplete
    /// </summary>
    public void LevelComplete()
    {
        // Unlocks the next level only when finishing the newest unlocked one: in scene 3 with 3
        // unlocked the count becomes 4, while replaying scene 2 leaves it unchanged. The count
        // stops rising once it reaches 10.
        if (PlayerPrefs.GetInt("LevelsUnlocked", 1) == SceneManager.GetActiveScene().buildIndex)
        {
            if (PlayerPrefs.GetInt("LevelsUnlocked", 1) < 10)
            {
                PlayerPrefs.SetInt("LevelsUnlocked", SceneManager.GetActiveScene().buildIndex + 1);
            }
        }

        // Build index 10 is treated as the final level and gets LastPanel instead of the usual
        // complete panel.
        if (SceneManager.GetActiveScene().buildIndex == 10)
        {
            LastPanel.SetActive(true);
        }

        else
        {
            Level_Complete.SetActive(true);
        }


        if (PlayerPrefs.GetInt("ShowAds", 0) == 0)
        {
            ConsoliAds.Instance.ShowInterstitial(4);
        }

        Firebase.Analytics.FirebaseAnalytics.LogEvent
         ("LevelProgression", "Completed", ("Level" + SceneManager.GetActiveScene().buildIndex));
    }

    /// <summary>
    /// Level Failed
    /// </summary>
    public void LevelFail()
    {
        Level_Fail.SetActive(true);

        if (PlayerPrefs.GetInt("ShowAds", 0) == 0)
        {
            ConsoliAds.Instance.ShowInterstitial(5);
        }
        Firebase.Analytics.FirebaseAnalytics.LogEvent
         ("LevelProgression", "Failed",("Level" + SceneManager.GetActiveScene().buildIndex));
    }


    /// <summary>
    /// Level Start Panel
    /// </summary>
    public void Btn_LevelStart()
    {
        StartCoroutine("Co_LevelStart");
    }
    public IEnumerator Co_LevelStart()
    {
        // Transform.Find looks for a direct child named exactly Panel_Anim; if the child is
        // renamed, this line throws.
        Level_Start.transform.Find("Panel_Anim").gameObject.GetComponent<EasyTween>().OpenCloseObjectAnimation();
        yield return new WaitForSeconds(1f);
        Dialogues.SetActive(true);
        Level_Start.SetActive(false);
    }

    /// <summary>
    /// Pause Panel
    /// </summary>
    public void Btn_Resume()
    {
        GameManager.AllowMovement = true;
        Level_Pause.transform.Find("Panel_Anim").gameObject.GetComponent<EasyTween>().OpenCloseObjectAnimation();
        // Time must run again before the coroutine starts, since WaitForSeconds uses scaled time
        // and would not finish at a time scale of 0.
        Time.timeScale = 1;
        StartCoroutine("_Btn_Resume");
    }
    IEnumerator _Btn_Resume()
    {
        // In-game buttons return at once; the pause button and panel change one second later,
        // after the panel animation.
        InGame.SetActive(true);
        yield return new WaitForSeconds(1f);
        B_Pause.SetActive(true);
        Level_Pause.SetActive(false);
    }

    public void Btn_Pause()
    {
        GameManager.AllowMovement = false;
        InGame.SetActive(false);
        B_Pause.SetActive(false);
        // Stopping time freezes physics and scaled-time waits until a button sets it back to 1.
        Time.timeScale = 0;
        Level_Pause.SetActive(true);

        if (PlayerPrefs.GetInt("ShowAds", 0) == 0)
        {
            ConsoliAds.Instance.ShowInterstitial(3);
        }

        Firebase.Analytics.FirebaseAnalytics.LogEvent(
       "LevelDesignEvents",
       ("Level" + SceneManager.GetActiveScene().buildIndex.ToString()),
       ": PauseClicked");

    }

    public void Btn_Restart()
    {
        // Time.timeScale is global and outlives the scene load, so it is reset here before
        // reloading.
        Time.timeScale = 1;
        bartrue = true;
        
        Level_Load.SetActive(true);
        // Reloads the active scene by name; the one-frame coroutine only stores the async
        // operation.
        StartCoroutine("LoadScene", SceneManager.GetActiveScene().name);
    }

    public void Btn_Next()
    {
        Time.timeScale = 1;
        bartrue = true;
        Level_Load.SetActive(true);
        // The menu scene reads this on wake and opens level select instead of the loading panel.
        GameManager.MenuScreen = "LevelSelect";
        StartCoroutine("LoadScene", "1-Menu");

        Firebase.Analytics.FirebaseAnalytics.LogEvent(
     "LevelDesignEvents",
     ("Level" + SceneManager.GetActiveScene().buildIndex.ToString()),
     ": NextClicked");
    }

    public void Btn_LevelSelect()
    {
        Time.timeScale = 1;
        bartrue = true;
        Level_Load.SetActive(true);
        GameManager.MenuScreen = "LevelSelect";
        StartCoroutine("LoadScene", "1-Menu");

         
        
    }

    public void Btn_MainMenu()
    {
        Time.timeScale = 1;
        bartrue = true;
        Level_Load.SetActive(true);
        // MainMenu sends the menu scene to its loading panel, the same panel it shows when nothing
        // was requested.
        GameManager.MenuScreen = "MainMenu";
        StartCoroutine("LoadScene", "1-Menu");

         
        
    }

    /// <summary>
    /// Started by name with one string argument; the scene must be in the build to load by name.
    /// </summary>
    IEnumerator LoadScene(string Level)
    {
        async = SceneManager.LoadSceneAsync(Level);
        yield return null;
    }

    /// <summary>
    /// Top Down To Car
    /// </summary>
    public void TopToCar() // BtnCarEnter
    {
        
        Btn_EnterCar.SetActive(false);
        // The coroutine is started on GM, so it runs on and stops with that component rather than
        // this one.
        GM.StartCoroutine("TopDownToCar");
    }
    public void CarToTop() // BtnCarExit
    {
        Btn_ExitCar.SetActive(false);
        GM.StartCoroutine("CarToTopDown");
    }

    /// <summary>
    /// Movement Controller
    /// </summary>
    public void AllowMovement(bool Condition)
    {
        // Writes a static flag, so it affects every reader of GameManager.AllowMovement, not just
        // this object.
        GameManager.AllowMovement = Condition;
    }

    /// <summary>
    /// Remove Focus
    /// </summary>
    public void RemoveFoucus(GameObject Obj)
    {
        // Focus is removed only while the focus panel is active in the hierarchy.
        if(FocusPanel.activeInHierarchy == true)
        {
            GameManager.RemoveFocus(Obj);
        }
    }

    /// <summary>
    /// Change Weapon
    /// </summary>
    public void ChanageWeapon()
    {
        GM.ChanageWeapon();
    }

    /// <summary>
    /// Change Character
    /// </summary>
    public void ChangeCharacter()
    {
        GM.Change_Character();
    }

    /// <summary>
    /// Run_Toggle
    /// </summary>
    public void Run_Toggle()
    {
        GM.Run_Toggle();
    }

    /// <summary>
    /// Cround_Toggle
    /// </summary>
    public Sprite Crouch;
    public Sprite Stand;
    public Sprite Run;
    public Sprite Walk;

    public void Crouch_Toggle()
    {
        GM.Crouch_Toggle();

        // After toggling, swaps the crouch button sprite between Crouch and Stand; any other
        // sprite is left as it is.
        if(Btn_Crouch.GetComponent<Image>().sprite == Crouch)
        {
            Btn_Crouch.GetComponent<Image>().sprite = Stand;
        }

        else if (Btn_Crouch.GetComponent<Image>().sprite == Stand)
        {
            Btn_Crouch.GetComponent<Image>().sprite = Crouch;
        }
    }
}
