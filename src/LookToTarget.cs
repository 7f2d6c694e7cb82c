using System;
using UnityEngine;

[Serializable]
public class LookToTarget : MonoBehaviour
{
    private GameObject arrowObject;

    private GameObject targetObj;

    public Transform target;

    private GameObject targetObj1;

    public Transform target1;

    private Transform _me;

    public GameObject turret;

    public virtual void Start()
    {
        if (!turret.activeInHierarchy)
            target = GameObject.FindWithTag("Enemy")?.GetComponent<Transform>();
    }

    /// <summary>
    /// Tags are looked up again every frame, so the aim follows whichever tagged object currently
    /// exists; an active turret aims at "box", otherwise at "Enemy". With none, the aim stays as
    /// it is.
    /// </summary>
    public virtual void Update()
    {
        if (turret.activeInHierarchy)
            target1 = GameObject.FindWithTag("box")?.GetComponent<Transform>();
        else
            target = GameObject.FindWithTag("Enemy")?.GetComponent<Transform>();
        if (target != null)
            transform.LookAt(target);
        if (turret.activeInHierarchy)
        {
            Debug.Log("box");
            transform.LookAt(target1);
        }
        else
            transform.LookAt(target);
    }

    public virtual void Main()
    {
    }
}
