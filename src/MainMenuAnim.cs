using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Plays each menu item's tween after its own AnimDelay. The delays run on this panel, so items
/// that start closed (inactive) can still be opened.
/// </summary>
public class MainMenuAnim : MonoBehaviour
{
    public AnimDelay[] MenuItems;

    public void MainMenuOpenAnim()
    {
        PlayItems();
    }

    public void MainMenuCloseAnim()
    {
        PlayItems();
    }

    void PlayItems()
    {
        for (int i = 0; i < MenuItems.Length; i++)
        {
            StartCoroutine(MenuItems[i].StartAnim());
        }
    }
}
