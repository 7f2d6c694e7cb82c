/*
 * Turns this object toward the first object tagged Enemy that is found at Start. If no such object
 * exists, target stays null and Update does nothing.
 */
using System;
using UnityEngine;

[Serializable]
public class LookToTarget1 : MonoBehaviour
{
    private GameObject arrowObject;

    private GameObject targetObj;

    private Transform target;

    private Transform _me;

    public Transform target2;

    public virtual void Start()
    {
        targetObj = GameObject.FindWithTag("Enemy");
        target = targetObj?.GetComponent<Transform>();
    }

    public virtual void Update()
    {
        if (target != null) transform.LookAt(target);
    }
}
