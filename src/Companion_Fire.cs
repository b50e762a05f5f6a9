/*
 * When Shoot is called, flashes the gun's muzzle and casts a ten-unit ray along Origin's forward
 * axis. Only a hit on an object tagged Enemy plays the attached audio and spawns BulletObj at the
 * hit point.
 */
using UnityEngine;

public class Companion_Fire : MonoBehaviour
{
    GameObject Muzzle;
    public GameObject Gun;
    public Transform Origin;
    RaycastHit R_Hit;
    public GameObject BulletObj;


    void Start()
    {

        // Transform.Find with a plain name searches only Gun's direct children.
        Muzzle = Gun.transform.Find("Muzzle_Flash").gameObject;
    }

    void Update()
    {
    }

    public void Shoot()
    {
        Vector3 forward = Origin.transform.TransformDirection(Vector3.forward);

        // Without the muzzle reference Shoot does nothing, not even the raycast.
        if (Muzzle != null)
        {
            Muzzle.SetActive(true);
            if (Physics.Raycast(Origin.transform.position, forward, out R_Hit, 10f))
            {
                if (R_Hit.collider.gameObject.tag == "Enemy")
                {
                    if (GetComponent<AudioSource>() != null)
                    {
                        GetComponent<AudioSource>().Play();
                    }

                    Instantiate(BulletObj, R_Hit.point, Quaternion.identity);
                }
            }
        }
    }
}
