/*
 * Handles the player's trigger pickups: shield, missile and health. A shield makes the player
 * collider a trigger, shows the shield object and disables DamageManager1; delay undoes all three
 * 10 seconds later. A missile pickup sets WeaponLauncher2's static miss flag and resets its count.
 * Each pickup shows the electric effect, which delay1 hides after 1 second, and destroys the
 * picked object.
 */
using System;
using UnityEngine;

[Serializable]
public class OnCollision2 : MonoBehaviour
{
    public int Damage;

    public GameObject shiedl;

    public GameObject missile;

    public DamageManager1 Damage1;

    public Collider player;

    public GameObject shied2;

    public GameObject explosionPrefab;

    public GameObject Healthpick;

    public GameObject electric;

    public AudioClip picksound;

    public AudioClip picksoundmissile;

    public OnCollision2()
    {
        this.Damage = 20;
    }

    public virtual void Start()
    {
        electric.SetActive(false);
        shiedl.SetActive(false);
        explosionPrefab.SetActive(false);
    }

    public virtual void Update()
    {
    }

    public virtual void OnTriggerEnter(Collider collision)
    {
        if (collision.gameObject.tag == "Shield")
        {
            audio.PlayOneShot(picksoundmissile, 8f);
            player.isTrigger = true;
            electric.SetActive(true);
            shied2.SetActive(false);
            shiedl.SetActive(true);
            Damage1.enabled = false;
            Destroy(collision.gameObject);
            Invoke("delay", 10f);
            Invoke("delay1", 1f);
        }
        if (collision.gameObject.tag == "miss")
        {
            audio.PlayOneShot(picksoundmissile, 8f);
            electric.SetActive(true);
            WeaponLauncher2.miss = true;
            WeaponLauncher2.count = 0;
            Destroy(collision.gameObject);
            Invoke("delay1", 1f);
            explosionPrefab.SetActive(true);
        }
        // The shield and missile cases run before this check, so it only blocks health. At 950 or
        // more, health pickups are left in place. Below that each adds 50, so 940 becomes 990.
        if (DamageManager1.playerHealth >= 950) return;
        if (collision.gameObject.tag == "Health")
        {
            audio.PlayOneShot(picksound, 8f);
            DamageManager1.playerHealth += 50;
            electric.SetActive(true);
            Destroy(collision.gameObject);
            Invoke("delay1", 1f);
        }
    }

    public virtual void delay()
    {
        player.isTrigger = false;
        shiedl.SetActive(false);
        Damage1.enabled = true;
    }

    public virtual void delay1()
    {
        electric.SetActive(false);
    }

    public virtual void OnGUI()
    {
    }
}
