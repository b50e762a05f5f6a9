using UnityEngine;

/// <summary>
/// Arms the brother with Gun or leaves him to punch by showing or hiding it.
/// </summary>
public class Character_Weapons : MonoBehaviour
{
    public GameObject Gun;

    public void Gun_Only()
    {
        Gun.SetActive(true);
    }

    public void Punch_Only()
    {
        Gun.SetActive(false);
    }

    public void ChangeWeapon()
    {
        Gun.SetActive(!Gun.activeSelf);
    }
}
