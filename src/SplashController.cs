/*
 * On enable, waits ten seconds, fades, and removes a timer object found by name if it is present.
 * It then swaps to the next panel and plays its open animation, or, when isSplash is set, loads
 * the 1-Menu scene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class SplashController : MonoBehaviour
{
    public GameObject PreviousPanel;
    public GameObject CurrentPanel;
    public GameObject FadeObject;

    public bool isSplash;

    /// <summary>
    /// Runs on every enable, so re-enabling the object starts the wait again.
    /// </summary>
    private void OnEnable()
    {
        if (!isSplash)
        {
            StartCoroutine("LoadScreen");
        }
        else
        {
            StartCoroutine("Splash");
        }
    }

    void Update()
    {
    }

    public IEnumerator LoadScreen()
    {
        yield return new WaitForSeconds(10f);
        FadeObject.GetComponent<EasyTween>().OpenCloseObjectAnimation();
        yield return new WaitForSeconds(1);
        FadeObject.GetComponent<EasyTween>().OpenCloseObjectAnimation();
        // GameObject.Find searches only active objects, so an inactive timer is left in place.
        if(GameObject.Find("ChartboostTimer") != null)
        {
            Destroy(GameObject.Find("ChartboostTimer").gameObject);
        }
       
        PreviousPanel.SetActive(false);
        CurrentPanel.SetActive(true);
        CurrentPanel.GetComponent<MainMenuAnim>().MainMenuOpenAnim();
    }

    public IEnumerator Splash()
    {
        yield return new WaitForSeconds(10f);
        FadeObject.GetComponent<EasyTween>().OpenCloseObjectAnimation();
        yield return new WaitForSeconds(2);
         if(GameObject.Find("ChartboostTimer") != null)
        {
            Destroy(GameObject.Find("ChartboostTimer").gameObject);
        }
        FadeObject.GetComponent<EasyTween>().OpenCloseObjectAnimation();
        // Loads synchronously, after the second fade call in the same frame.
        SceneManager.LoadScene("1-Menu");
    }
 
}
