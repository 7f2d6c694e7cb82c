/*
 * Makes this object's Rigidbody kinematic while it touches an object tagged Enemy, so that contact
 * no longer pushes it. Any collision exit restores normal physics. Start hides the electric,
 * shield and explosion objects.
 */
using System;
using UnityEngine;

[Serializable]
public class OnCollision3 : MonoBehaviour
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

    public OnCollision3()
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

    public virtual void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.tag == "Enemy") rigidbody.isKinematic = true;
    }

    public virtual void OnCollisionExit(Collision collision)
    {
        rigidbody.isKinematic = false;
    }
}
