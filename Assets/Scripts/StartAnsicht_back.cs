/*
 * A reset button: pressing it writes static preset values to the distance factor, both hinge
 * spring targets and the switch selection, and shows image2. Releasing it shows image1 again. The
 * presets are static, so every instance shares them and code elsewhere may change them between
 * clicks.
 */
using System;
using UnityEngine;

[Serializable]
public class StartAnsicht_back : MonoBehaviour
{
    public Texture image1;
    public Texture image2;
    public Texture image3;
    public string Basis;
    private string url = null;
    private string buttonSelected = null;
    private string buttonReceived = null;
    private WWW www;
    public static float spindel1 = 0.0f;
    public static float spindel2 = 0.0f;
    public static float spindel3 = 0.4f;
    public static int AB_Set = 2;
    public HingeJoint Hinge1;
    public HingeJoint Hinge2;
    public Transform AB_Schalter;
    public int AB_debug;
    public void OnMouseDown()
    {
        // Changing the static factor moves every Spindel3 target distance on its next physics
        // step.
        Spindel3.FaktorAbstand = spindel3;
        // JointSpring is a struct, so the copy is edited and then assigned back for the change to
        // reach the hinge.
        JointSpring spring1 = Hinge1.spring;
        spring1.targetPosition = spindel1;
        Hinge1.spring = spring1;
        JointSpring spring2 = Hinge2.spring;
        spring2.targetPosition = spindel2;
        Hinge2.spring = spring2;
        // Calls DefaultRadio with AB_Set on the switch and all its children.
        AB_Schalter.BroadcastMessage("DefaultRadio", AB_Set);
        AB_Switcher.button_no = AB_Set;
        guiTexture.texture = image2;
    }

    public void OnMouseUp()
    {
        guiTexture.texture = image1;
    }

    public void Update()
    {
        // Copies the shared AB_Set every frame, so this field shows the last value anyone set.
        AB_debug = AB_Set;
    }
}
