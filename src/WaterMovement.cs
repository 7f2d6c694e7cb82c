/*
 * Each frame, scrolls the material's texture diagonally and writes the alpha and tiling values
 * onto the material again.
 */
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
        // PingPong moves Time.time*speed back and forth between 0 and 100, so the offset goes from
        // 0 to 15 and back. At 10 s: 7 × 0.15 gives 1.05.
        var offset = Mathf.PingPong(Time.time * speed, 100.0f) * 0.15f;
        gameObject.renderer.material.mainTextureOffset = new Vector2(offset, offset);
        Color color = gameObject.renderer.material.color;
        color.a = alpha;
        gameObject.renderer.material.color = color;
        gameObject.renderer.material.mainTextureScale = new Vector2(waveScale, waveScale);
    }

    public virtual void Main()
    {
    }
}
