/*
 * Reset-view button. Start records the local pose of the camera, pitch and heading transforms, and
 * each press restores that pose and swaps the button texture.
 */
using System;
using UnityEngine;

[Serializable]
public class Start_Ansicht : MonoBehaviour
{
    public Texture image1;
    public Texture image2;
    public Texture image3;
    public string Basis;
    private string url = null;
    private string buttonSelected = null;
    private string buttonReceived = null;
    private WWW www;
    public Vector3 Cam_Pos;
    public Quaternion Pitch_Quat;
    public Quaternion Heading_Quat;
    public Vector3 Heading_Pos;
    public Transform Cam;
    public Transform Pitch;
    public Transform Heading;
    public void Start()
    {
        // Only local values are kept, so the reset is relative to each transform's parent.
        Cam_Pos = Cam.localPosition;
        Pitch_Quat = Pitch.localRotation;
        Heading_Quat = Heading.localRotation;
        Heading_Pos = Heading.localPosition;
    }

    public void OnMouseDown()
    {
        // Both textures are set in one call, so image3 is never drawn; image2 is what shows.
        guiTexture.texture = image3;
        Cam.localPosition = Cam_Pos;
        Pitch.localRotation = Pitch_Quat;
        Heading.localRotation = Heading_Quat;
        Heading.localPosition = Heading_Pos;
        guiTexture.texture = image2;
    }

    public void OnMouseUp()
    {
        // Release always returns to the normal texture, with no hover state.
        guiTexture.texture = image1;
    }
}
