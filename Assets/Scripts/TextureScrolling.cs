/*
 * Scrolls the main and bump textures of this object's material together, offsetting both by
 * elapsed time times their speed on each physics step so they stay aligned.
 */
using System;
using UnityEngine;

[Serializable]
public class TextureScrolling : MonoBehaviour
{
    public float scrollSpeed = -0.1f;
    public float scrollSpeed_y = 0.0f;

    public void FixedUpdate()
    {
        float offset = Time.time * scrollSpeed;
        float offset_y = Time.time * scrollSpeed_y;
        renderer.material.SetTextureOffset("_MainTex", new Vector2(offset, offset_y));
        renderer.material.SetTextureOffset("_BumpMap", new Vector2(offset, offset_y));
    }
}
