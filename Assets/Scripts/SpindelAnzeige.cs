/*
 * Draws a marker along a bar between the Left and Right end markers. It places the marker by
 * linearly mapping a value from min to max onto the span L_x to R_x, then clamping it to that
 * span. The value is the camera zoom position when CamZoom is set, else Spindel1.Abstand1 when
 * Zugpunkt is set, else Spindel2.Abstand2. In Tablet mode the marker moves its own local position
 * and takes its limits from Start; otherwise it moves its GUI texture's pixel inset, and Update
 * re-reads the limits each frame. Start waits a second before setting the limits and, off tablet,
 * snapping the marker.
 */
using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class SpindelAnzeige : MonoBehaviour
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
    public HingeJoint Hinge;
    /// <summary>
    /// Speed carried between SmoothDamp calls; it stays untouched on frames where the marker does
    /// not ease.
    /// </summary>
    private float Velocity = 0.0f;
    public float SmoothTime;
    public bool Tablet;
    public float Tablet_limit;
    public void Update()
    {
        // In tablet mode L_x and R_x are set only once in Start, so before that second passes they
        // are still zero.
        if (Tablet)
        {
            if (CamZoom)
            {
                // On tablet the zoom bar moves along local y, with fixed x 0 and z 0.1.
                B_x_soll = (R_x - L_x) * (ButtonCamControl.Zoom_pos - min) / (max - min) + L_x;
                // The negated tests also send NaN to L_x, and a value past either end stops the
                // marker at that end.
                if (!(B_x_soll >= L_x))
                {
                    B_x_soll = L_x;
                }
                else if (!(B_x_soll <= R_x))
                {
                    B_x_soll = R_x;
                }

                // The zoom bar is placed directly each frame, without easing.
                transform.localPosition = new Vector3(0, B_x_soll, 0.1f);
            }
            else if (Zugpunkt)
            {
                test = Spindel1.Abstand1;
                // Same mapping as the zoom bar, but fed by the first spindle's distance.
                B_x_soll = (R_x - L_x) * (test - min) / (max - min) + L_x;
                if (!(B_x_soll >= L_x))
                {
                    B_x_soll = L_x;
                }
                else if (!(B_x_soll <= R_x))
                {
                    B_x_soll = R_x;
                }

                // On tablet the marker eases every frame, whether or not a button is held.
                B_x_ist = Mathf.SmoothDamp(B_x_ist, B_x_soll, ref Velocity, SmoothTime);
                // The first spindle's marker sits at y -0.1 and the second's at 0.125, both at
                // depth 0.9.
                transform.localPosition = new Vector3(B_x_ist, -0.1f, 0.9f);
            }
            else
            {
                test = Spindel2.Abstand2;
                B_x_soll = (R_x - L_x) * (test - min) / (max - min) + L_x;
                if (!(B_x_soll >= L_x))
                {
                    B_x_soll = L_x;
                }
                else if (!(B_x_soll <= R_x))
                {
                    B_x_soll = R_x;
                }

                B_x_ist = Mathf.SmoothDamp(B_x_ist, B_x_soll, ref Velocity, SmoothTime);
                transform.localPosition = new Vector3(B_x_ist, 0.125f, 0.9f);
            }

            // Ends here so tablet mode never reaches the GUI texture code below.
            return;
        }

        if (CamZoom)
        {
            // Off tablet the limits are read again every frame, so the bar follows end markers
            // that move; the 20-pixel inset keeps the marker off them.
            L_x = Left.guiTexture.pixelInset.center.y + 20;
            R_x = Right.guiTexture.pixelInset.center.y - 20;
            B_x_soll = (R_x - L_x) * (ButtonCamControl.Zoom_pos - min) / (max - min) + L_x;
            if (!(B_x_soll >= L_x))
            {
                B_x_soll = L_x;
            }
            else if (!(B_x_soll <= R_x))
            {
                B_x_soll = R_x;
            }

            Rect inset = guiTexture.pixelInset;
            // x stays one pixel right of the left marker, so only the height tracks the zoom.
            inset.center = new Vector2(Left.guiTexture.pixelInset.center.x + 1, B_x_soll);
            guiTexture.pixelInset = inset;
            return;
        }

        if (Zugpunkt)
        {
            L_x = Left.guiTexture.pixelInset.center.x + 20;
            R_x = Right.guiTexture.pixelInset.center.x - 20;
            test = Spindel1.Abstand1;
            B_x_soll = (R_x - L_x) * (test - min) / (max - min) + L_x;
            if (!(B_x_soll >= L_x))
            {
                B_x_soll = L_x;
            }
            else if (!(B_x_soll <= R_x))
            {
                B_x_soll = R_x;
            }

            // Off tablet the marker eases only while the first spindle is being turned; when that
            // stops it halts in place, and Velocity keeps its last speed for the next turn.
            if (MouseClicked_01.SpindelDrehen != 0)
            {
                B_x_ist = Mathf.SmoothDamp(B_x_ist, B_x_soll, ref Velocity, SmoothTime);
                Rect inset = guiTexture.pixelInset;
                // y follows the left marker's centre so the horizontal marker stays on the bar.
                inset.center = new Vector2(B_x_ist, Left.guiTexture.pixelInset.center.y);
                guiTexture.pixelInset = inset;
            }
        }
        else
        {
            L_x = Left.guiTexture.pixelInset.center.x + 20;
            R_x = Right.guiTexture.pixelInset.center.x - 20;
            test = Spindel2.Abstand2;
            B_x_soll = (R_x - L_x) * (test - min) / (max - min) + L_x;
            if (!(B_x_soll >= L_x))
            {
                B_x_soll = L_x;
            }
            else if (!(B_x_soll <= R_x))
            {
                B_x_soll = R_x;
            }

            // Same rule for the second spindle, read from MouseClicked_02.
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
        // Until this wait ends, off-tablet spindle markers sit wherever the scene placed them
        // unless a spindle is turned.
        yield return new WaitForSeconds(1f);
        if (Tablet)
        {
            if (CamZoom)
            {
                // Tablet limits come from the markers' local positions, inset by Tablet_limit
                // instead of 20 pixels.
                L_x = Left.transform.localPosition.y + Tablet_limit;
                R_x = Right.transform.localPosition.y - Tablet_limit;
            }
            else
            {
                // Horizontal tablet bars take their limits from the end markers' local x.
                L_x = Left.transform.localPosition.x + Tablet_limit;
                R_x = Right.transform.localPosition.x - Tablet_limit;
            }
        }
        else
        {
            if (Zugpunkt)
            {
                L_x = Left.guiTexture.pixelInset.center.x + 20;
                R_x = Right.guiTexture.pixelInset.center.x - 20;
                test = Spindel1.Abstand1;
                B_x_soll = (R_x - L_x) * (test - min) / (max - min) + L_x;
                if (!(B_x_soll >= L_x))
                {
                    B_x_soll = L_x;
                }
                else if (!(B_x_soll <= R_x))
                {
                    B_x_soll = R_x;
                }

                // Setting the shown position to the target skips easing, so the first later
                // SmoothDamp starts from the right spot instead of from zero.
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
                B_x_soll = (R_x - L_x) * (test - min) / (max - min) + L_x;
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
}
