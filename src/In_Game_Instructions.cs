/*
 * Types Story into txt one line at a time and advances on Btn_Next or on Return while the
 * grandparent object is active. After the last line it applies the activate and deactivate lists,
 * writes Objective into Current_Text and disables itself. When WinTrigger is set it also sets
 * GameManager.Level_Complete. OnEnable clears the objective text, hides the objects the end will
 * show and plays the first line.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class In_Game_Instructions : MonoBehaviour
{
    public string[] Story;
    public Text txt;
    public GameObject NextBtn;
    /// <summary>
    /// CurrentIndex is not reset on enable, so a later enable skips lines already played; if every
    /// line was played, it goes straight to the end branch.
    /// </summary>
    int CurrentIndex = 0;
    public GameObject[] ObjectToActivate;
    public GameObject[] ObjectToDeActivate;
    public string Objective;
    public Text Current_Text;
    public bool WinTrigger;

    void OnEnable()
    {
        Current_Text.text = string.Empty;

        for (int i = 0; i < ObjectToActivate.Length; i++)
        {
            ObjectToActivate[i].SetActive(false);
        }

        Btn_Next();
    }

    void Update()
    {
        if(Input.GetKeyDown(KeyCode.Return) == true)
        {
            // Return counts only while the grandparent panel is active in the hierarchy.
            if(transform.parent.parent.gameObject.activeInHierarchy == true)
            {
                Btn_Next();
            }
        }
    }

    IEnumerator PlayText()
    {
        string Current = Story[CurrentIndex];
        // The index advances before typing starts, so Btn_Next in the middle of a line moves to
        // the following line instead of replaying this one.
        CurrentIndex += 1;
        foreach (char letter in Current)
        {
            txt.text += letter;
            yield return new WaitForSeconds(.05f);
        }
        // NextBtn appears only once the whole line is typed; nothing in this class hides it again.
        NextBtn.SetActive(true);
    }

    public void Btn_Next()
    {
        if (CurrentIndex < Story.Length)
        {
            // Stopping first cuts off a line that is still typing, so the next line starts on a
            // cleared text.
            StopCoroutine("PlayText");
            txt.text = string.Empty;
            StartCoroutine("PlayText");
        }
        else
        {
            if (WinTrigger == false)
            {
                for (int i = 0; i < ObjectToActivate.Length; i++)
                {
                    ObjectToActivate[i].SetActive(true);
                }
                for (int i = 0; i < ObjectToDeActivate.Length; i++)
                {
                    ObjectToDeActivate[i].SetActive(false);
                }

                Current_Text.text = Objective;

                gameObject.SetActive(false);
            }
            else
            {
                for (int i = 0; i < ObjectToActivate.Length; i++)
                {
                    ObjectToActivate[i].SetActive(true);
                }
                for (int i = 0; i < ObjectToDeActivate.Length; i++)
                {
                    ObjectToDeActivate[i].SetActive(false);
                }

                Current_Text.text = Objective;

                // Only the WinTrigger branch adds this flag; the swap, objective text and
                // self-disable match the other branch.
                GameManager.Level_Complete = true;

                gameObject.SetActive(false);
            }
        }
    }
}
