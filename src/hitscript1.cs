/*
 * Spawns explosionPrefab at this object's position when an Enemy-tagged object hits it with a
 * relative speed above 10, and destroys this object on a collision once carHealth is 0 or less.
 */
using System;
using UnityEngine;
[Serializable]
public class hitscript1 : MonoBehaviour
{
    public Transform explosionPrefab;
    public float damageConstant;
    public float carHealth;
    public virtual void OnCollisionEnter(Collision col)
    {
        if (col.gameObject.tag == "Enemy")
        {
            if (col.relativeVelocity.magnitude > 10f)
            {
                Instantiate(this.explosionPrefab, this.transform.position, Quaternion.identity);
            }
        }
        // This health check runs on every collision, whatever was hit.
        if (this.carHealth <= 0)
        {
            this.destroyCar();
        }
    }
    public virtual void destroyCar()
    {
        Destroy(this.gameObject);
    }
    public virtual void Main()
    {
    }
}
