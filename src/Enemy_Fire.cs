/*
 * Shoot turns this guard toward a target and casts a ten-unit ray from Origin. Targets come from
 * GameManager's player and companion references, which are read once in Start. When a companion
 * exists, each shot picks it or the player with equal odds. A hit on an object tagged Player or
 * CompanionAI plays the attached audio and spawns BulletObj at the hit point.
 */
using UnityEngine;

public class Enemy_Fire : MonoBehaviour
{
    
    GameObject Player;
    GameObject Companion;
    GameObject Muzzle;
    public GameObject Gun;
    public Transform Origin;
    RaycastHit R_Hit;
    public GameObject BulletObj;

    void Start ()
    {
        Player = GameManager.Current_Player;

        // If no companion is set when Start runs, Companion stays null and every shot aims at the
        // player. A companion assigned later is not picked up.
        if(GameManager._Companion != null)
        {
            Companion = GameManager._Companion;
        }

        // Transform.Find with a plain name looks only at Gun's direct children.
        Muzzle = Gun.transform.Find("Muzzle_Flash").gameObject;

    }

    void Update ()
    {

    }

    public void Shoot()
    {
        if(Companion != null) // If Companion In Scene then do the Math
        {
            // Random.value lies between 0 and 1, so testing below 0.5 splits the shots evenly.
            if(Random.value < 0.5)
            {
                transform.LookAt(Companion.transform);
            }
            else
            {
                transform.LookAt(Player.transform);
            }
        }
        else
        {
            transform.LookAt(Player.transform); // If no Companion then look at player always
        }

        // forward is read after the turn, so the ray goes where the guard now faces.
        Vector3 forward = Origin.transform.TransformDirection(Vector3.forward);


        if (Muzzle != null)
        {
            Muzzle.SetActive(true);
            if (Physics.Raycast(Origin.transform.position, forward, out R_Hit, 10f))
            {
                // A ray that first hits anything with another tag, such as scenery, is blocked and
                // the shot has no effect.
                if ((R_Hit.collider.gameObject.tag == "Player") || (R_Hit.collider.gameObject.tag == "CompanionAI"))
                {
                    if(GetComponent<AudioSource>() != null)
                    {
                        GetComponent<AudioSource>().Play();
                    }

                    Instantiate(BulletObj, R_Hit.point, Quaternion.identity);
                }
            }

        }
    }
}
