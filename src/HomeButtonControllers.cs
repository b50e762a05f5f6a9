/*
 * Runs the menu scene. On wake it reads the static GameManager.MenuScreen, which the gameplay UI
 * sets before loading the menu, and opens either the loading panel or level select; it also shows
 * ads when the ShowAds preference is 0. Button handlers start named coroutines that fade between
 * panels, open store or policy pages, and log Firebase Analytics events. Choosing a level starts
 * an async scene load, and once bartrue is set Update draws that load's progress into the text and
 * fill image.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class HomeButtonControllers : MonoBehaviour
{
    //Canvas Panel
    public GameObject GameLoadingPanel;
    public GameObject MainMenuPanel;
    public GameObject LevelSelectPanel;
    public GameObject FadeObject;
    public GameObject LevelLoadPanel;

    public Text AsyncProgress;
    public Image LoadImage;

    /// <summary>
    /// Stays null until a level is chosen; Update reads it only while bartrue is true.
    /// </summary>
    AsyncOperation async;

    bool bartrue = false;

    private void Awake()
    {
        if (GameManager.MenuScreen == "MainMenu")
        {
            FadeObject.SetActive(false);
            GameLoadingPanel.SetActive(true);
            // Cleared so that a later load of this scene without a request falls through to the
            // default branch.
            GameManager.MenuScreen = string.Empty;
        }
        else if (GameManager.MenuScreen == "LevelSelect")
        {
            FadeObject.SetActive(false);
            LevelSelectPanel.SetActive(true);
            GameManager.MenuScreen = string.Empty;
        }

        else
        {
            FadeObject.SetActive(false);
            GameLoadingPanel.SetActive(true);
        }



        // ShowAds defaults to 0 when unset, so ads show unless the preference was set to another
        // value.
        if(PlayerPrefs.GetInt("ShowAds", 0) == 0)
        {
            ConsoliAds.Instance.ShowInterstitial(0);
            ConsoliAds.Instance.ShowBanner(8);
        }


    }

    public void Quit()
    {
        FindObjectOfType<exit>().Exit();
    }
    void Update()
    {
        if (bartrue == true)
        {
            // Progress is scaled to 0–100 and then cast to int, so 0.456 shows as 45%.
            AsyncProgress.text = ((int)(async.progress * 100f) + "%");
            LoadImage.fillAmount = async.progress;
        }
    }

    //Main Menu Button Clicked
    public void BtnPlay()
    {
        StartCoroutine("MainMenu_To_LevelSelection");

        if (PlayerPrefs.GetInt("ShowAds", 0) == 0)
        {
            ConsoliAds.Instance.ShowInterstitial(1);
        }

        Firebase.Analytics.FirebaseAnalytics.LogEvent(
      "MainMenuDesignEvents",
      ("Level" + SceneManager.GetActiveScene().buildIndex.ToString()),
      ": PlayClicked");
    }

    public void Rateus()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.prisonescape");

        Firebase.Analytics.FirebaseAnalytics.LogEvent(
     "MainMenuDesignEvents",
     ("Level" + SceneManager.GetActiveScene().buildIndex.ToString()),
     ": RateUsClicked");
    }

    public void Moregames()
    {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Example%20Studio&hl=en");

        Firebase.Analytics.FirebaseAnalytics.LogEvent(
         "MainMenuDesignEvents",
         ("Level" + SceneManager.GetActiveScene().buildIndex.ToString()),
         ": MoreAppsClicked");
    }

    public void Policy_Btn()
    {
       Application.OpenURL("http://studio.example/privacy.html");
    }
    //Back Button Clicked
    public void BtnBack()
    {
        StartCoroutine("LevelSelection_To_MainMenu");
    }

    //Load Level
    public void LevelLoader(int levelIndex)
    {
        // The level index is passed as the coroutine's one argument and used as a build index.
        StartCoroutine("LevelSelection_To_GamePlay",levelIndex);
        if (PlayerPrefs.GetInt("ShowAds", 0) == 0)
        {
            ConsoliAds.Instance.ShowInterstitial(2);
            ConsoliAds.Instance.HideBanner();
        }
    
    }

    public IEnumerator MainMenu_To_LevelSelection()
    {
       
        // The close animation gets one second before the fade starts.
        MainMenuPanel.GetComponent<MainMenuAnim>().MainMenuCloseAnim(); yield return new WaitForSeconds(1);
        FadeObject.GetComponent<EasyTween>().OpenCloseObjectAnimation();

        yield return new WaitForSeconds(1);

        MainMenuPanel.SetActive(false);
        LevelSelectPanel.SetActive(true);
        FadeObject.GetComponent<EasyTween>().OpenCloseObjectAnimation();
        yield return new WaitForSeconds(1);
        
    }

    public IEnumerator LevelSelection_To_MainMenu()
    {
        
        FadeObject.GetComponent<EasyTween>().OpenCloseObjectAnimation();

        yield return new WaitForSeconds(1);
        // Going back shows the loading panel, not the main menu panel.
        GameLoadingPanel.SetActive(true);
        LevelSelectPanel.SetActive(false);
        FadeObject.GetComponent<EasyTween>().OpenCloseObjectAnimation();
    }
     public IEnumerator LevelSelection_To_GamePlay(int LevelIndex)
    {
        LevelSelectPanel.SetActive(false);
        LevelLoadPanel.SetActive(true);
        // Set before the load starts, and both happen in this frame, so Update never reads a null
        // async.
        bartrue = true;
        async = SceneManager.LoadSceneAsync(LevelIndex);
        yield return null;
    }
}
