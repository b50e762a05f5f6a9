/*
 * Each time the object is enabled, fades its Image from clear to opaque black over one second and
 * then shows _Instruction. FadeFromBlack is the matching one-second fade back out.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Dialogues_Panel : MonoBehaviour
{
    public GameObject _Instruction;

    void OnEnable()
    {
        StartCoroutine("FadeToBlack_Wait");
    }

    // Update is called once per frame
    void Update ()
    {
		
	}

    void FadeToBlack(Image blackScreen)
    {
        blackScreen.color = Color.black;
        blackScreen.canvasRenderer.SetAlpha(0.0f);
        blackScreen.CrossFadeAlpha(1.0f, 1f, false);
    }

    void FadeFromBlack(Image blackScreen)
    {
        blackScreen.color = Color.black;
        blackScreen.canvasRenderer.SetAlpha(1.0f);
        blackScreen.CrossFadeAlpha(0.0f, 1f, false);
    }

    IEnumerator FadeToBlack_Wait()
    {
        FadeToBlack(gameObject.GetComponent<Image>());

        // The one-second wait equals the CrossFadeAlpha duration, and both follow timescale, so
        // _Instruction appears once the panel is fully black.
        yield return new WaitForSeconds(1f);

        _Instruction.SetActive(true);


    }
}
