/*
 * When a collision starts with an object tagged Player, passes Damage (20 unless set otherwise) to
 * ApplyDamage on that object's DamageManager1.
 */
using System;
using UnityEngine;

[Serializable]
public class OnCollision : MonoBehaviour
{
    public int Damage;

    public OnCollision()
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
        if (collision.gameObject.tag == "Player")
            collision.gameObject.GetComponent<DamageManager1>()
                .ApplyDamage(this.Damage);
    }

    public virtual void Main()
    {
    }
}
