/*
 * Each frame, casts a ray forward from this object. Hitting an Enemy-tagged collider sets
 * GunShooter.Shooting to true and stores player in LKplayerPos, while hitting a Wall-tagged one
 * clears LKplayerPos.
 */
using System;
using UnityEngine;
[Serializable]
public class invisible : MonoBehaviour
{
    public Transform player;
    public Transform LKplayerPos;
    public virtual void Update()
    {
        RaycastHit raycastHit;
        // Casts 50 units along the object's forward axis; the default layers leave out layer 2, so
        // it is never hit.
        if (Physics.Raycast(this.transform.position, this.transform.TransformDirection(Vector3.forward), out raycastHit, 50f, Physics.DefaultRaycastLayers, QueryTriggerInteraction.UseGlobal))
        {
            // Any other tag, or no hit at all, leaves LKplayerPos and Shooting unchanged.
            if (raycastHit.collider.gameObject.tag == "Enemy")
            {
                GunShooter.Shooting = true;
                // This stores the Transform reference itself, so it follows the player instead of
                // keeping a fixed position.
                this.LKplayerPos = this.player;
                print("Player found");
            }
            else
            {
                if (raycastHit.collider.tag == "Wall")
                {
                    this.LKplayerPos = null;
                    print("Player lost");
                }
            }
        }
    }
    public virtual void Main()
    {
    }
}
