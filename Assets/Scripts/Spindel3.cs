/*
 * Drives three hinge joints toward setpoints on every physics step. Spindel3_go copies the VFB and
 * side-pull setpoints from Spindel2 and Spindel1, restarts the step timer and raises the shared
 * Aufpassen flag. FixedUpdate then steps joint 3 toward a distance target and shifts joints 1 and
 * 2 against the VFB and side-pull errors, clearing the flag once all three errors are within
 * tolerance. Spindel3_first seeds Abstand once the target is known.
 */
using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class Spindel3 : MonoBehaviour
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
    /// <summary>
    /// Static, so one Spindel3_go call starts, and one stop clears, correction for every Spindel3
    /// instance at once.
    /// </summary>
    public static bool Aufpassen;
    public float VFB_Soll;
    public float VFB_trim;
    public float VFB_test;
    public float SeitenZug_Soll;
    public float SeitenZug_trim;
    public float SeitenZug_test;
    public float AB_trim = 0.1f;
    public float ABtest;
    /// <summary>
    /// Step size for Abstand against seconds since TimeInter: 0 at the start, rising to 0.1 at 30
    /// s.
    /// </summary>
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

    public IEnumerator Spindel3_first()
    {
        AB_VFB_Optimal.localScale = new Vector3(AB_VFB_Optimal.localScale.x, AB_VFB_Optimal.localScale.y, VFB_Optimal);
        // The wait lets FixedUpdate compute TargetAbstand from the position limits before it is
        // copied.
        yield return new WaitForSeconds(0.1f);
        Abstand = TargetAbstand;
        // JointSpring is a struct, so it is copied, changed and assigned back; every joint below
        // uses the same pattern.
        JointSpring spring3 = HingeJoint3.spring;
        spring3.targetPosition = Abstand;
        HingeJoint3.spring = spring3;
    }

    public void FixedUpdate()
    {
        Ankerpunkt1.LookAt(Ankerpunkt2);
        Ankerpunkt2.LookAt(Ankerpunkt1);
        // With PositionMin 2 and PositionMax 12, the target is 10 * 0.4 + 2 = 6.
        TargetAbstand = (PositionMax - PositionMin) * FaktorAbstand + PositionMin;
        VFB_test = VFB_Soll - FFB_Optimal.VFBdelta;
        SeitenZug_test = SeitenZug_Soll - SeitenZug.Zugpunkt_Off.z;
        ABtest = TargetAbstand - Abstand;
        // Runs whether or not Aufpassen is set; inside the 0.1 dead band Abstand is left alone.
        if (Mathf.Abs(ABtest) > 0.1f)
        {
            AB_trim = curve.Evaluate(Mathf.Abs(Time.time - TimeInter));
            // ABtest / |ABtest| is only the sign, so Abstand moves by AB_trim toward the target
            // each step, e.g. after 30 s, 5.5 becomes 5.6 against a target of 6.
            Abstand = Abstand + AB_trim * ABtest / Mathf.Abs(ABtest);
            JointSpring spring3 = HingeJoint3.spring;
            spring3.targetPosition = Abstand;
            HingeJoint3.spring = spring3;
        }

        if (Aufpassen)
        {
            // Stops only when VFB is within 0.003, side pull within 0.008 and distance within 0.1;
            // otherwise the joints keep being corrected.
            if (!(Mathf.Abs(VFB_test) > 0.003f) && !(Mathf.Abs(SeitenZug_test) > 0.008f) && Mathf.Abs(ABtest) <= 0.1f)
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
                // The VFB correction waits until the distance is inside its dead band.
                if (!(Mathf.Abs(ABtest) > 0.1f))
                {
                    // The time curve yields 0 to 0.1, which is fed into curve_VFB; after 30 s this
                    // gives -0.1, so a VFB_test of 0.01 moves joint 1's target by -0.001, against
                    // the error.
                    VFB_trim = curve_VFB.Evaluate(curve.Evaluate(Mathf.Abs(Time.time - TimeInter)));
                    JointSpring springVfb = HingeJoint1.spring;
                    springVfb.targetPosition = springVfb.targetPosition + (VFB_trim * VFB_test);
                    HingeJoint1.spring = springVfb;
                }

                JointSpring spring1 = HingeJoint1.spring;
                spring1.targetPosition = spring1.targetPosition + (SeitenZug_trim * SeitenZug_test);
                HingeJoint1.spring = spring1;
                JointSpring spring2 = HingeJoint2.spring;
                // Joint 2 moves opposite to joint 1 by 1.292 times the side-pull step applied
                // there.
                spring2.targetPosition = spring2.targetPosition - (1.292f * SeitenZug_trim * SeitenZug_test);
                HingeJoint2.spring = spring2;
            }
        }
    }
}
