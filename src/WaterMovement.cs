using System;
using UnityEngine;

[Serializable]
public class WaterMovement : MonoBehaviour
{
    public float speed;

    public float alpha;

    public float waveScale;

    public WaterMovement()
    {
        speed = 0.7f;
        alpha = 0.5f;
        waveScale = 3;
    }

    public virtual void Update()
    {
        var newT = Time.time;
        // Offset rises to 100*0.15 = 15, then falls back; at speed 0.7 it turns after about 143 s.
        // At t=10 it is 7*0.15 = 1.05.
        var newS = Mathf.PingPong(newT * speed, 100.0f) * 0.15f;
        gameObject.renderer.material.mainTextureOffset = new Vector2(newS, newS);
        float newAlpha = this.alpha;
        // Color is a struct, so it is copied, changed and assigned back to reach the material.
        Color color = gameObject.renderer.material.color;
        float assignedAlpha;
        color.a = assignedAlpha = newAlpha;
        Color assignedColor;
        gameObject.renderer.material.color = assignedColor = color;
        gameObject.renderer.material.mainTextureScale = new Vector2(waveScale, waveScale);
    }

    public virtual void Main()
    {
    }
}
