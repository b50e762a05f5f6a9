// Stand-in for the EasyTween UI animation package; not its code.
using UnityEngine;

public class EasyTween : MonoBehaviour
{
    /// <summary>Plays the tween the other way: opens (activates) a closed object, closes an open one.</summary>
    public void OpenCloseObjectAnimation()
    {
        gameObject.SetActive(!gameObject.activeSelf);
    }
}
