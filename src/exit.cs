/*
 * Pressing Escape or calling Exit plays the panel's EasyTween toggle, freezes game time and may
 * show an interstitial ad, while exitclose plays the same toggle and restores time. The exitcall
 * and closepanel flags alternate so each open is matched by one close.
 */
using UnityEngine;
using UnityEngine.UI;

public class exit : MonoBehaviour
{
    public GameObject ExitPanel;
    public bool exitcall = false;
    public GameObject Player;
    public bool closepanel;
    public static GameObject instanc;

    void Start()
    {
        // The first instance persists across scene loads; any later copy destroys itself.
        if (instanc == null)
        {
            DontDestroyOnLoad(gameObject);
            instanc = gameObject;
        }
        else
        {
            Destroy(gameObject);
        }
        if (GameObject.FindGameObjectsWithTag("Player") != null)
        {
            Player = GameObject.FindGameObjectWithTag("Player");
        }
    }

    void Update()
    {

        if (Input.GetKeyDown(KeyCode.Escape) && exitcall == false)
        {
            Exit();
        }

    }
    public void Exit()
    {
        if (exitcall == false)
        {
            ExitPanel.GetComponent<EasyTween>().OpenCloseObjectAnimation();
            exitcall = true;
            Time.timeScale = 0;
            closepanel = false;
            // An unset ShowAds key reads as 0, so ads show by default.
            if (PlayerPrefs.GetInt("ShowAds", 0) == 0)
            {
                ConsoliAds.Instance.ShowInterstitial(7);
            }
        }
    }
    public void exitclose()
    {
        if (closepanel == false)
        {
            exitcall = false;
            closepanel = true;
            ExitPanel.GetComponent<EasyTween>().OpenCloseObjectAnimation();
            Time.timeScale = 1;
        }
    }
    public void Quit()
    {
        Application.Quit();
    }
}
