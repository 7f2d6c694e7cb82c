/*
 * Implements a collectible item. With autoCollect on, it flies toward the target once the target
 * is within activeDistance. On contact it broadcasts callFunction with sendValue to the target and
 * its children, then destroys itself. It also expires after lifeTime seconds, and whenever it is
 * destroyed it spawns wreck if one is set.
 */
using System;
using UnityEngine;

[Serializable]
public class Pickup : MonoBehaviour
{
    public GameObject target;

    public bool autoCollect;

    public float activeDistance;

    public float speed;

    public float lifeTime;

    public string callFunction;

    public float sendValue;

    public GameObject wreck;

    private float timeToDie;

    public Pickup()
    {
        activeDistance = 1f;
        speed = 15f;
        lifeTime = 15f;
    }

    public virtual void Start()
    {
        timeToDie = Time.time + lifeTime;
        // Without a target, auto-collect is turned off, so the short-circuit in Update never reads
        // the missing target.
        if (!target) autoCollect = false;
    }

    public virtual void Update()
    {
        if (autoCollect && !(Vector3.Distance(transform.position, target.transform.position) >= activeDistance))
        {
            transform.LookAt(target.transform.position);
            transform.Translate(Vector3.forward * speed * Time.deltaTime);
        }
        // A lifeTime of zero or less turns expiry off. Otherwise, with the default 15, an item
        // started at time 3 is destroyed on the first frame after time 18.
        if (!(Time.time <= timeToDie) && !(lifeTime <= 0)) Destroy(gameObject);
    }

    public virtual void OnTriggerEnter(Collider collider)
    {
        if (autoCollect && collider.gameObject == target) GatherPickup(target);
    }

    public virtual void OnCollisionEnter(Collision collision)
    {
        if (autoCollect && collision.gameObject == target) GatherPickup(target);
    }

    public virtual void GatherPickup(GameObject gatherer)
    {
        gatherer.BroadcastMessage(callFunction, sendValue, SendMessageOptions.DontRequireReceiver);
        Destroy(gameObject);
    }

    public virtual void OnDestroy()
    {
        if (wreck) Instantiate(wreck, transform.position, transform.rotation);
    }
}
