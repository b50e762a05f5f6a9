/*
 * Each time the object is enabled, types the current Story string into txt one character every
 * 0.05 seconds. After each line it pauses one second, clears the text and restarts for the next
 * line. After the last line it applies the activate and deactivate lists and leaves that line on
 * screen.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CutSceneStory : MonoBehaviour
{
    public string[] Story;
    public Text txt;
    /// <summary>
    /// CurrentIndex persists across enables; it is only ever advanced.
    /// </summary>
    int CurrentIndex = 0;
    public GameObject[] ObjectsToActivate;
    public GameObject[] ObjectsToDeActivate;

    void OnEnable()
    {
        StartCoroutine("PlayText");
        
    }

    void Update ()
    {
	}

    IEnumerator PlayText()
    {
        string Current = Story[CurrentIndex];

        foreach (char letter in Current)
        {
            txt.text += letter;
            yield return new WaitForSeconds(.05f);
        }
        CurrentIndex += 1;
        // With three lines, indexes 0 and 1 lead to a restart, and index 2 falls through to the
        // object swap.
        if (CurrentIndex < Story.Length)
        {
            yield return new WaitForSeconds(1.0f);
            txt.text = string.Empty;
            StartCoroutine("PlayText");
        }
        else
        {
            for (int i = 0; i < ObjectsToActivate.Length; i++)
            {
                ObjectsToActivate[i].SetActive(true);
            }

            for (int i = 0; i < ObjectsToDeActivate.Length; i++)
            {
                ObjectsToDeActivate[i].SetActive(false);
            }
        }
    }
}
