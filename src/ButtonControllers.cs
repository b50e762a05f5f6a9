/*
 * Drives panel changes in a menu by starting named coroutines from button handlers. Each coroutine
 * plays EasyTween animations on the fade object and menu items, waits in one-second steps, then
 * switches which panel is active. LevelLoader only shows the chosen name and fades to the gameplay
 * screen; no scene is loaded here.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ButtonControllers : MonoBehaviour
{
    //Canvas Panel
    public GameObject MainMenuPanel;
    public GameObject[] MainMenuItems;
    public GameObject LevelSelectPanel;
    public GameObject GamePlayScreen;
    public GameObject FadeObject;

    //Level Button Related
    public Text LevelNameText;

    void Start()
    {

    }

    void Update()
    {

    }

    //Main Menu Button Clicked
    public void BtnPlay()
    {
        // Started by name, so renaming the coroutine method makes this call fail to find it at run
        // time.
        StartCoroutine("MainMenu_To_LevelSelection");


    }
    //Back Button Clicked
    public void BtnBack()
    {
        StartCoroutine("LevelSelection_To_MainMenu");
    }

    //Load Level
    public void LevelLoader(string levelName)
    {
        LevelNameText.text = levelName;
        StartCoroutine("LevelSelection_To_GamePlay");
    }

    public IEnumerator MainMenu_To_LevelSelection()
    {
      for (int i = 0; i < MainMenuItems.Length; i++)
        {
            MainMenuItems[i].GetComponent<EasyTween>().OpenCloseObjectAnimation();

        }
        FadeObject.GetComponent<EasyTween>().OpenCloseObjectAnimation();
        yield return new WaitForSeconds(1);
        FadeObject.GetComponent<EasyTween>().OpenCloseObjectAnimation();
        yield return new WaitForSeconds(1);

        // Panels swap only after both one-second waits, two seconds after the click.
        MainMenuPanel.SetActive(false);
        LevelSelectPanel.SetActive(true);
       
    }

    public IEnumerator LevelSelection_To_MainMenu()
    {
        
        // Going back, the panels swap at once, before the fade and item animations run.
        LevelSelectPanel.SetActive(false);
        MainMenuPanel.SetActive(true);
        FadeObject.GetComponent<EasyTween>().OpenCloseObjectAnimation();
        
        yield return new WaitForSeconds(1);
        FadeObject.GetComponent<EasyTween>().OpenCloseObjectAnimation();
        for (int i = 0; i < MainMenuItems.Length; i++)
        {
            MainMenuItems[i].GetComponent<EasyTween>().OpenCloseObjectAnimation();

        }
    }
     public IEnumerator LevelSelection_To_GamePlay()
    {

        FadeObject.GetComponent<EasyTween>().OpenCloseObjectAnimation();

        yield return new WaitForSeconds(1);


        FadeObject.GetComponent<EasyTween>().OpenCloseObjectAnimation();
        // The gameplay screen appears after one second, in the same frame as the second fade call.
        LevelSelectPanel.SetActive(false);
         GamePlayScreen.SetActive(true);
    }
}
