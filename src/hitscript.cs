using System;
using UnityEngine;
[Serializable]
public class hitscript : MonoBehaviour
{
    public Transform explosionPrefab;
    public float damageConstant;
    public float carHealth;
    public hitscript()
    {
    }
    public virtual void OnCollisionEnter(Collision col)
    {
        if (col.gameObject.tag == "Player")
        {
            // Only hits from "Player" faster than 10 units per second spawn an explosion.
            if (10f < col.relativeVelocity.magnitude)
            {
                Instantiate(this.explosionPrefab, this.transform.position, Quaternion.identity);
            }
            else
            {
            }
        }
        else
        {
        }
        // carHealth is checked on every collision, whatever was hit, and is never lowered here, so
        // it starts at zero or below to be destroyed.
        if (0 >= this.carHealth)
        {
            this.destroyCar();
        }
        else
        {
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
