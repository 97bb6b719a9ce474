/*
 * Help button that swaps between normal, hover and pressed textures and, on press, turns on the
 * Hilfe object with all its children.
 */
using System;
using UnityEngine;

[Serializable]
public class StartHilfe : MonoBehaviour
{
    public Texture image1;
    public Texture image2;
    public Texture image3;
    public string Basis;
    private string url = null;
    private string buttonSelected = null;
    private string buttonReceived = null;
    private WWW www;
    public bool Over;
    public GameObject Hilfe;
    public Camera PiP;
    public void OnMouseEnter()
    {
        guiTexture.texture = image2;
        Over = true;
    }

    public void OnMouseExit()
    {
        guiTexture.texture = image1;
        Over = false;
    }

    public void OnMouseDown()
    {
        guiTexture.texture = image3;
        // Turns off the picture-in-picture camera while help is shown.
        PiP.enabled = false;
        Hilfe.SetActiveRecursively(true);
    }

    public void OnMouseUp()
    {
        // Over is kept by the enter and exit handlers and picks the hover texture if the pointer
        // is still on the button at release.
        if (Over)
        {
            guiTexture.texture = image2;
        }
        else
        {
            guiTexture.texture = image1;
        }
    }
}
