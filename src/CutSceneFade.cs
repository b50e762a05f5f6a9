/*
 * Each time this object is enabled, uses its own Image as a black overlay for a fade-out, swap and
 * fade-in. One second into a two-second fade to black, it activates and deactivates the listed
 * objects. It then starts a two-second fade back and sets GameManager.Level_Complete if Win is
 * set. Two seconds later it disables itself, so the next enable replays the whole sequence.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class CutSceneFade : MonoBehaviour
{
    public GameObject[] ObjectToactivate;
    public GameObject[] ObjectToDeactivate;
    public bool Win;

    void OnEnable()
    {
        StartCoroutine("Activate");
    }

    void Update()
    {

    }

    public IEnumerator Activate()
    {
        FadeToBlack(gameObject.GetComponent<Image>());

        yield return new WaitForSeconds(1f);

        for (int i = 0; i < ObjectToactivate.Length; i++)
        {
            ObjectToactivate[i].SetActive(true);
        }
        for (int i = 0; i < ObjectToDeactivate.Length; i++)
        {
            ObjectToDeactivate[i].SetActive(false);
        }

        FadeFromBlack(gameObject.GetComponent<Image>());

        if(Win)
        {
            GameManager.Level_Complete = true;
        }
        yield return new WaitForSeconds(2f);
        // Disabling the object ends this coroutine, and OnEnable starts it again the next time the
        // object is shown.
        gameObject.SetActive(false);
    }

    void FadeToBlack(Image blackScreen)
    {
        blackScreen.color = Color.black;
        blackScreen.canvasRenderer.SetAlpha(0.0f);
        // Alpha is driven through the canvas renderer from 0 to 1, and passing false makes the
        // fade follow Time.timeScale.
        blackScreen.CrossFadeAlpha(1.0f, 2, false);
    }

    void FadeFromBlack(Image blackScreen)
    {
        blackScreen.color = Color.black;
        blackScreen.canvasRenderer.SetAlpha(1.0f);
        blackScreen.CrossFadeAlpha(0.0f, 2, false);

    }
}
