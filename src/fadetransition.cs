/*
 * Draws fadeTexture over the whole screen, tinted by currentColor, which moves from opaque black
 * to fully transparent over duration seconds.
 */
using System;
using UnityEngine;
[Serializable]
public class fadetransition : MonoBehaviour
{
    public Texture fadeTexture;
    public Color startColor;
    public Color endColor;
    public float duration;
    internal Color currentColor;
    public fadetransition()
    {
        this.startColor = new Color(0f, 0f, 0f, 1f);
        this.endColor = new Color(0f, 0f, 0f, 0f);
        this.duration = 3f;
    }
    public virtual void Start()
    {
        this.currentColor = this.startColor;
    }
    public virtual void Update()
    {
    }
    public virtual void OnGUI()
    {
        // A negative depth draws this GUI in front of OnGUI output that has a higher depth.
        GUI.depth = -10;
        GUI.color = this.currentColor;
        GUI.DrawTexture(new Rect(0f, 0f, Screen.width, Screen.height), this.fadeTexture);
    }
    public virtual void FixedUpdate()
    {
        // The fraction uses Time.time, the seconds since the game started, and Lerp clamps it at
        // 1. With duration 3, alpha is 0.5 at 1.5 s and stays 0 from 3 s on.
        this.currentColor = Color.Lerp(this.startColor, this.endColor, Time.time / this.duration);
    }
    public virtual void Main()
    {
    }
}
