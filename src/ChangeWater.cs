/*
 * Advances currentIndex by one on each key press that frame and wraps back to zero after the last
 * entry of waters.
 */
using System;
using UnityEngine;

[Serializable]
public class ChangeWater : MonoBehaviour
{
    public GameObject[] waters;

    private int currentIndex;

    public virtual void Update()
    {
        if (Input.anyKeyDown)
        {
            if (currentIndex < waters.Length - 1)
                currentIndex++;
            else
                currentIndex = 0;
        }
    }

    public virtual void Main()
    {
    }
}
