/*
 * Positions a GUITexture marker along a track between the Left and Right textures, 20 pixels in
 * from each end. In CamZoom mode it follows ButtonCamControl.Zoom_pos vertically and jumps
 * straight into place. Otherwise it follows Spindel1.Abstand1 (when Zugpunkt is set) or
 * Spindel2.Abstand2 horizontally, easing with SmoothDamp while the matching MouseClicked component
 * reports a nonzero SpindelDrehen. Start places the marker directly after a one-second delay.
 */
using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class SpindelAnzeigeZoom : MonoBehaviour
{
    public bool Zugpunkt;
    public bool CamZoom;
    public float min;
    public float max;
    public Transform Left;
    public Transform Right;
    public float L_x;
    public float R_x;
    public float B_x_soll;
    public float B_x_ist;
    public float test;
    /// <summary>
    /// SmoothDamp's running speed, kept between frames; it must persist for the easing to stay
    /// smooth.
    /// </summary>
    private float Velocity = 0.0f;
    public float SmoothTime;
    public void Update()
    {
        if (CamZoom)
        {
            L_x = Left.guiTexture.pixelInset.center.y + 20;
            R_x = Right.guiTexture.pixelInset.center.y - 20;
            // Maps Zoom_pos linearly from [min, max] onto [L_x, R_x], so max must differ from min.
            // For example, L_x 120, R_x 280, min 1, max 5 and Zoom_pos 3 give 160 * 0.5 + 120 =
            // 200.
            B_x_soll = (R_x - L_x) * (ButtonCamControl.Zoom_pos - min) / (max - min) + L_x;
            // The negated comparisons send a NaN result to L_x, as well as values below the track.
            if (!(B_x_soll >= L_x))
            {
                B_x_soll = L_x;
            }
            else if (!(B_x_soll <= R_x))
            {
                B_x_soll = R_x;
            }

            // pixelInset is a Rect struct, so it is copied, changed and assigned back.
            Rect inset = guiTexture.pixelInset;
            inset.center = new Vector2(Left.guiTexture.pixelInset.center.x + 1, B_x_soll);
            guiTexture.pixelInset = inset;
            // Returning here keeps zoom mode from also running the spindle branches.
            return;
        }

        if (Zugpunkt)
        {
            L_x = Left.guiTexture.pixelInset.center.x + 20;
            R_x = Right.guiTexture.pixelInset.center.x - 20;
            test = Spindel1.Abstand1;
            B_x_soll = (R_x - L_x) * (Spindel1.Abstand1 - min) / (max - min) + L_x;
            if (!(B_x_soll >= L_x))
            {
                B_x_soll = L_x;
            }
            else if (!(B_x_soll <= R_x))
            {
                B_x_soll = R_x;
            }

            // While the spindle is not turning, the marker stays where it is, though B_x_soll is
            // still updated.
            if (MouseClicked_01.SpindelDrehen != 0)
            {
                // B_x_ist eases toward the target over roughly SmoothTime seconds instead of
                // jumping.
                B_x_ist = Mathf.SmoothDamp(B_x_ist, B_x_soll, ref Velocity, SmoothTime);
                Rect inset = guiTexture.pixelInset;
                inset.center = new Vector2(B_x_ist, Left.guiTexture.pixelInset.center.y);
                guiTexture.pixelInset = inset;
            }
        }
        else
        {
            L_x = Left.guiTexture.pixelInset.center.x + 20;
            R_x = Right.guiTexture.pixelInset.center.x - 20;
            test = Spindel2.Abstand2;
            B_x_soll = (R_x - L_x) * (Spindel2.Abstand2 - min) / (max - min) + L_x;
            if (!(B_x_soll >= L_x))
            {
                B_x_soll = L_x;
            }
            else if (!(B_x_soll <= R_x))
            {
                B_x_soll = R_x;
            }

            if (MouseClicked_02.SpindelDrehen != 0)
            {
                B_x_ist = Mathf.SmoothDamp(B_x_ist, B_x_soll, ref Velocity, SmoothTime);
                Rect inset = guiTexture.pixelInset;
                inset.center = new Vector2(B_x_ist, Left.guiTexture.pixelInset.center.y);
                guiTexture.pixelInset = inset;
            }
        }
    }

    public IEnumerator Start()
    {
        // Reads the spindle distance only after one second has passed.
        yield return new WaitForSeconds(1f);
        if (Zugpunkt)
        {
            L_x = Left.guiTexture.pixelInset.center.x + 20;
            R_x = Right.guiTexture.pixelInset.center.x - 20;
            test = Spindel1.Abstand1;
            B_x_soll = (R_x - L_x) * (Spindel1.Abstand1 - min) / (max - min) + L_x;
            if (!(B_x_soll >= L_x))
            {
                B_x_soll = L_x;
            }
            else if (!(B_x_soll <= R_x))
            {
                B_x_soll = R_x;
            }

            // Copying the target into B_x_ist puts the marker in place without easing, so later
            // easing in Update starts from the target.
            B_x_ist = B_x_soll;
            Rect inset = guiTexture.pixelInset;
            inset.center = new Vector2(B_x_ist, Left.guiTexture.pixelInset.center.y);
            guiTexture.pixelInset = inset;
        }
        else
        {
            L_x = Left.guiTexture.pixelInset.center.x + 20;
            R_x = Right.guiTexture.pixelInset.center.x - 20;
            test = Spindel2.Abstand2;
            B_x_soll = (R_x - L_x) * (Spindel2.Abstand2 - min) / (max - min) + L_x;
            if (!(B_x_soll >= L_x))
            {
                B_x_soll = L_x;
            }
            else if (!(B_x_soll <= R_x))
            {
                B_x_soll = R_x;
            }

            B_x_ist = B_x_soll;
            Rect inset = guiTexture.pixelInset;
            inset.center = new Vector2(B_x_ist, Left.guiTexture.pixelInset.center.y);
            guiTexture.pixelInset = inset;
        }
    }
}
