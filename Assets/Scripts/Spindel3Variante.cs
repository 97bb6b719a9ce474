/*
 * Steers three hinge joints toward setpoints on each physics step while this instance's Aufpassen
 * flag is set. Spindel3_go copies the VFB and side-pull setpoints from Spindel2 and Spindel1,
 * restarts the step timer and raises the flag. FixedUpdate then moves joint 3 toward a distance
 * target and shifts joints 1 and 2 against the side-pull error until all three errors are within
 * tolerance. The VFB error here only decides when to stop.
 */
using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class Spindel3Variante : MonoBehaviour
{
    public HingeJoint HingeJoint1;
    public HingeJoint HingeJoint2;
    public HingeJoint HingeJoint3;
    public float Spindeldrehen;
    public float AbstandMin;
    public float AbstandMax;
    public float PositionMin;
    public float PositionMax;
    public float Massstab;
    public float Abstand;
    public float TargetAbstand;
    public Transform Ankerpunkt1;
    public Transform Ankerpunkt2;
    public Transform AB_VFB_Optimal;
    public GameObject AB_VFB_Optimal_Main;
    public bool Spindel_drehen;
    public static float FaktorAbstand = 0.4f;
    public static float VFB_Optimal = 0.45f;
    public bool Aufpassen;
    public float VFB_Soll;
    public float VFB_trim;
    public float VFB_test;
    public float SeitenZug_Soll;
    public float SeitenZug_trim;
    public float SeitenZug_test;
    public float AB_trim = 0.1f;
    public float ABtest;
    public AnimationCurve curve = new AnimationCurve(new Keyframe[] {new Keyframe(0f, 0f), new Keyframe(30f, 0.1f)});
    public AnimationCurve curve_VFB = new AnimationCurve(new Keyframe[] {new Keyframe(0.1f, -0.1f), new Keyframe(0.2f, -0.8f)});
    public float TimeInter;
    public void Spindel3_go()
    {
        AB_VFB_Optimal.localScale = new Vector3(AB_VFB_Optimal.localScale.x, AB_VFB_Optimal.localScale.y, VFB_Optimal);
        VFB_Soll = Spindel2.VFB_Soll;
        SeitenZug_Soll = Spindel1.SeitenZug_Soll;
        Debug.Log("Spindel3_angeschoben");
        Aufpassen = true;
        ABtest = 2.22f;
        TimeInter = Time.time;
    }

    public IEnumerator SetINI()
    {
        yield return new WaitForSeconds(0.1f);
        // Runs 0.1 s later so FixedUpdate has computed TargetAbstand; the joint spring is not
        // written here, so joint 3 moves only once correction runs and the distance error exceeds
        // 0.1.
        Abstand = TargetAbstand;
    }

    public void FixedUpdate()
    {
        Ankerpunkt1.LookAt(Ankerpunkt2);
        Ankerpunkt2.LookAt(Ankerpunkt1);
        // The target lies 40 % of the way from PositionMin to PositionMax, set by the static
        // FaktorAbstand; for example, limits of 2 and 12 give 6.
        TargetAbstand = (PositionMax - PositionMin) * FaktorAbstand + PositionMin;
        VFB_test = VFB_Soll - FFB_Optimal.VFBdelta;
        SeitenZug_test = SeitenZug_Soll - SeitenZug.Zugpunkt_Off.z;
        ABtest = TargetAbstand - Abstand;
        if (Aufpassen)
        {
            // Stops when the VFB and side-pull errors are within 0.008 and the distance is within
            // 0.1, then snaps Abstand to the target.
            if (!(Mathf.Abs(VFB_test) > 0.008f) && !(Mathf.Abs(SeitenZug_test) > 0.008f) && Mathf.Abs(ABtest) <= 0.1f)
            {
                Spindel_drehen = false;
                Aufpassen = false;
                Abstand = TargetAbstand;
                Debug.Log("Spindel3_gestoppt");
            }
            else
            {
                Spindel_drehen = true;
            }

            if (Spindel_drehen)
            {
                // Distance is stepped only while correcting; the step grows from 0 to 0.1 per
                // physics step over 30 s, and the division only supplies the sign.
                if (Mathf.Abs(ABtest) > 0.1f)
                {
                    AB_trim = curve.Evaluate(Mathf.Abs(Time.time - TimeInter));
                    Abstand = Abstand + AB_trim * ABtest / Mathf.Abs(ABtest);
                    // JointSpring is a struct, so it is copied, changed and assigned back.
                    JointSpring spring3 = HingeJoint3.spring;
                    spring3.targetPosition = Abstand;
                    HingeJoint3.spring = spring3;
                }

                JointSpring spring1 = HingeJoint1.spring;
                spring1.targetPosition = spring1.targetPosition + (SeitenZug_trim * SeitenZug_test);
                HingeJoint1.spring = spring1;
                JointSpring spring2 = HingeJoint2.spring;
                // Joint 2 moves opposite to joint 1 by 1.3 times the side-pull step; with
                // SeitenZug_trim at 0 neither joint moves.
                spring2.targetPosition = spring2.targetPosition - (1.3f * SeitenZug_trim * SeitenZug_test);
                HingeJoint2.spring = spring2;
            }
        }
    }
}
