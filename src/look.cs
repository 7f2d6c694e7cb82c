/*
 * Turns this object to face target each frame while target is within range, 30 by default. Beyond
 * that, the rotation stays as it was.
 */
using System;
using UnityEngine;
[Serializable]
public class look : MonoBehaviour
{
    public Transform target;
    public float range;
    public look()
    {
        this.range = 30f;
    }
    public virtual void Start()
    {
    }
    public virtual void Update()
    {
        // The test is whether distance minus range is at most 0, so at exactly 30 units the object
        // still turns.
        if (!(0f >= Vector3.Distance(this.transform.position, this.target.position) - this.range))
        {
            return;
        }
        this.transform.LookAt(this.target);
    }
    public virtual void Main()
    {
    }
}
