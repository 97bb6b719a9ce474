/*
 * Press-and-hold button that, while held, writes a turning rate each frame to the spindle picked
 * by clicked, 1 or 2, and shows its pressed texture and two arrows; any other clicked value writes
 * nothing.
 */
using System;
using UnityEngine;

[Serializable]
public class Spindelverstellung : MonoBehaviour
{
    public Texture image1;
    public Texture image2;
    public int clicked;
    public float Drehung1;
    public float Drehung2;
    public bool Drehen;
    public GameObject arrowRight;
    public GameObject arrowLeft;
    public void Update()
    {
        // Drehung1 and Drehung2 are re-read every frame while held, so changes to them take effect
        // at once.
        if (clicked == 1 && Drehen)
        {
            MouseClicked_01.SpindelDrehen = Drehung1;
        }
        else if (clicked == 2 && Drehen)
        {
            MouseClicked_02.SpindelDrehen = Drehung2;
        }
    }

    public void OnMouseDown()
    {
        Drehen = true;
        // Manual turning cancels any watched run of Spindel3.
        Spindel3.Aufpassen = false;
        guiTexture.texture = image2;
        arrowRight.renderer.enabled = true;
        arrowLeft.renderer.enabled = true;
    }

    public void OnMouseUp()
    {
        guiTexture.texture = image1;
        // Releasing clears both spindles, not just the one chosen.
        MouseClicked_01.SpindelDrehen = 0;
        MouseClicked_02.SpindelDrehen = 0;
        Drehen = false;
        arrowRight.renderer.enabled = false;
        arrowLeft.renderer.enabled = false;
    }
}
