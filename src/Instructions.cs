/*
 * Types Story one line at a time into txt, reading the lines from UC.GM.Story and restarting from
 * the first line on every enable. Btn_Next, or Return while the grandparent is active, advances.
 * Past the last line it either swaps the listed objects, skipping null entries, and hides itself,
 * or, with WinTrigger set, only sets GameManager.Level_Complete and stays shown.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Instructions : MonoBehaviour
{
    public UIController UC;

    string[] Story;
    public Text txt;
    public GameObject NextBtn;
    int CurrentIndex = 0;
    public GameObject[] ObjectToActivate;
    public GameObject[] ObjectToDeActivate;
    public bool WinTrigger;

    void OnEnable()
    {
        // Story is read again on each enable, so a story changed between showings is picked up.
        Story = UC.GM.Story;
        CurrentIndex = 0;

        for (int i = 0; i < ObjectToActivate.Length; i++)
        {
            if (ObjectToActivate[i] != null)
            {
                ObjectToActivate[i].SetActive(false);
            }

        }

        Btn_Next();
    }

    void Update()
    {
        if(Input.GetKeyDown(KeyCode.Return) == true)
        {
            if(transform.parent.parent.gameObject.activeInHierarchy == true)
            {
                Btn_Next();
            }
        }
    }

    IEnumerator PlayText()
    {
        string Current = Story[CurrentIndex];
        // The index moves before typing, so Btn_Next in the middle of a line goes on to the
        // following line.
        CurrentIndex += 1;
        foreach (char letter in Current)
        {
            txt.text += letter;
            yield return new WaitForSeconds(.05f);
        }
        NextBtn.SetActive(true);
    }

    public void Btn_Next()
    {
        if (CurrentIndex < Story.Length)
        {
            // Stopping first cuts off a line still being typed before the text is cleared for the
            // next one.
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
                    if (ObjectToActivate[i] != null)
                    {
                        ObjectToActivate[i].SetActive(true);
                    }
                }
                for (int i = 0; i < ObjectToDeActivate.Length; i++)
                {
                    if (ObjectToDeActivate[i] != null)
                    {
                        ObjectToDeActivate[i].SetActive(false);
                    }
                }
                gameObject.SetActive(false);
            }
            else
            {
                // In this branch the panel stays active and nothing is swapped, so each further
                // Btn_Next sets the flag again.
                GameManager.Level_Complete = true;
            }
        }
    }
}
