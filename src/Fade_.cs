/*
 * Fade_Func stores the objects to swap and an info string, then starts a coroutine. The coroutine
 * fades this object's Image to black over Wait_Time while showing the text, then swaps the
 * objects, clears the text and fades back over Wait_Time. The arguments wait in fields until the
 * swap reads them, so a second call before the first swap replaces them.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Fade_ : MonoBehaviour
{
    Image Screen;
    GameObject[] Activate;
    GameObject[] Deactivate;
    string _Info;
    public Text Text_Info;
    public float Wait_Time;

    void Start()
    {
        // Screen is set here, so Fade_Func needs Start to have run first.
        Screen = gameObject.GetComponent<Image>();
    }

    void Update()
    {

    }

    public void Fade_Func(GameObject[] Act, GameObject[] DeAct, string info)
    {
        _Info = info;
        Activate = Act;
        Deactivate = DeAct;
        StartCoroutine("Start_Fade");
    }

    IEnumerator Start_Fade()
    {
        FadeToBlack();

        Text_Info.text = _Info;

        // The swap waits as long as the fade to black, so it happens behind a fully black screen.
        yield return new WaitForSeconds(Wait_Time);

        // Both arrays must be non-null; pass empty arrays to change nothing.
        for (int i = 0; i < Activate.Length; i++)
        {
            Activate[i].SetActive(true);
        }
        for (int i = 0; i < Deactivate.Length; i++)
        {
            Deactivate[i].SetActive(false);
        }

        Text_Info.text = string.Empty;
        FadeFromBlack();




        // Nothing follows this wait, so the coroutine ends just as the fade back completes.
        yield return new WaitForSeconds(Wait_Time);


    }

    void FadeToBlack()
    {
        Screen.color = Color.black;
        Screen.canvasRenderer.SetAlpha(0.0f);
        Screen.CrossFadeAlpha(1.0f, Wait_Time, false);
    }

    void FadeFromBlack()
    {
        Screen.color = Color.black;
        Screen.canvasRenderer.SetAlpha(1.0f);
        Screen.CrossFadeAlpha(0.0f, Wait_Time, false);

    }
}
