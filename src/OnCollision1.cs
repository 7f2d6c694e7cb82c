/*
 * When a collision starts with an object tagged Enemy, passes Damage (20 unless set otherwise) to
 * ApplyDamage on that object's DamageManager.
 */
using System;
using UnityEngine;

[Serializable]
public class OnCollision1 : MonoBehaviour
{
    public int Damage;

    public OnCollision1()
    {
        this.Damage = 20;
    }

    public virtual void Start()
    {
    }

    public virtual void Update()
    {
    }

    public virtual void OnCollisionEnter(Collision collision)
    {
        if (collision.gameObject.tag == "Enemy")
            collision.gameObject.GetComponent<DamageManager>().ApplyDamage(this.Damage);
    }

    public virtual void Main()
    {
    }
}
