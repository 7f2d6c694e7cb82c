/*
 * A component whose Start, Update and Main are all empty.
 */
using System;
using UnityEngine;
[Serializable]
public class light : MonoBehaviour
{
    public virtual void Start()
    {
    }
    public virtual void Update()
    {
    }
    public virtual void Main()
    {
    }
}
