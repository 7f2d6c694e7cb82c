/*
 * Sends this object's NavMeshAgent toward safetypoint on every frame while both safetypoint and
 * model are assigned. On each of those frames it also freezes all Rigidbody position and rotation,
 * and it logs a message within 7 units of the point.
 */
using System;
using UnityEngine;

[Serializable]
public class NevMesh1 : MonoBehaviour
{
    public Transform model;

    public Transform safetypoint;

    public NavMeshAgent agent;

    public virtual void Start()
    {
        agent = GetComponent<NavMeshAgent>();
    }

    public virtual void Update()
    {
        if (safetypoint != null && model != null)
        {
            float distance = Vector3.Distance(safetypoint.position, transform.position);
            if (distance < 7f) Debug.Log("hittt");
            agent.SetDestination(safetypoint.position);
            rigidbody.constraints = RigidbodyConstraints.FreezeAll;
        }
    }
}
