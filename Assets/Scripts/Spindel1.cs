/*
 * Drives a spindle from MouseClicked_01.SpindelDrehen on each physics step. Within the distance
 * limits, a turn shifts two hinge targets and rotates the spindle, which is kept between its
 * anchors. Once turning stops, Lesen records SeitenZug_Soll and resets Spindel2.VFB_Soll.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Spindel1 : MonoBehaviour {
	public Rigidbody test;
	public HingeJoint HingeJoint1;
	public HingeJoint HingeJoint2;
	
	public float Spindeldrehen;
	public float SpindelFaktor;
    public float Spindel2Ausgleich1;
	public float VFB_Soll_local;
	public float FactorAusgleich;
	
	public float AbstandMin;
	public float AbstandMax;
	public float Massstab;
    [System.NonSerialized]	
    public static float Abstand1;
	public float Drehung;
	
	public Transform Ankerpunkt1;
	public Transform Ankerpunkt2;
	public Transform Spindel;
	
	public Color color1 = Color.green;
	public Color color2 = Color.red;
	public Color color_inter1;
	public Color color_inter2;
	public float color_factor;
	public Material Mat1;
	public Material Mat2;
	
	[System.NonSerialized]
	public static float SeitenZug_Soll;
    private bool lesen;
	
	void FixedUpdate () {
		Abstand1 = Massstab * (Ankerpunkt1.position - Ankerpunkt2.position).magnitude;
		Drehung = MouseClicked_01.SpindelDrehen;
		
		// VFB_Soll_local is Spindel2's stored value minus the current FFB_Optimal.VFBdelta. For
		// example, a stored 3 and a current 2 give 1.
		VFB_Soll_local = Spindel2.VFB_Soll;
		
		//Spindel 2 Sollwert wird immer subtrahiert
		VFB_Soll_local -= FFB_Optimal.VFBdelta;
		
		if(Drehung > 0){
			// A positive turn applies while Abstand1 is at least AbstandMin. HingeJoint1 moves
			// against the turn by an extra correction: with Drehung 1, Spindel2Ausgleich1 0.5,
			// VFB_Soll_local 2 and FactorAusgleich 0.1, its target drops by 0.5 + 0.2 = 0.7.
			if(Abstand1 >= AbstandMin){
				JointSpring spring2 = HingeJoint2.spring;
				spring2.targetPosition = spring2.targetPosition + Drehung;
				HingeJoint2.spring = spring2;
				JointSpring spring1 = HingeJoint1.spring;
				spring1.targetPosition = spring1.targetPosition - (Drehung * Spindel2Ausgleich1 + VFB_Soll_local * FactorAusgleich);
				HingeJoint1.spring = spring1;
				Spindel.Rotate(-SpindelFaktor * Drehung, 0, 0);
                lesen = true;
			}
		}
		else if(Drehung < 0){
			if(Abstand1 <= AbstandMax){
				JointSpring spring2 = HingeJoint2.spring;
				spring2.targetPosition = spring2.targetPosition + Drehung;
				HingeJoint2.spring = spring2;
				JointSpring spring1 = HingeJoint1.spring;
				spring1.targetPosition = spring1.targetPosition - (Drehung * Spindel2Ausgleich1 + VFB_Soll_local * FactorAusgleich);
				HingeJoint1.spring = spring1;
				Spindel.Rotate(-SpindelFaktor * Drehung, 0, 0);
                lesen = true;
			}
		}
		else{
			// When there is no turn this step, a pending lesen starts one delayed read.
			if (lesen)StartCoroutine(Lesen());
		}
		
		Ankerpunkt1.LookAt(Ankerpunkt2);
		Ankerpunkt2.LookAt(Ankerpunkt1);
		
		Spindel.position = (Ankerpunkt1.position + Ankerpunkt2.position) / 2; 
		
		
		// At or below AbstandMin, Mat1 takes color2. At or above AbstandMax, Mat2 does. Otherwise
		// both show color1.
		if(Abstand1 <= AbstandMin){
			color_inter1 = color2;
			color_inter2 = color1;
		}
		else if(Abstand1 >= AbstandMax){
			color_inter1 = color1;
			color_inter2 = color2;
		}
		else {
			color_inter1 = color1;
			color_inter2 = color1;
		}
		
		Mat1.SetColor ("_Color", color_inter1);
		Mat2.SetColor ("_Color", color_inter2);
	}
	
	/// <summary>
	/// Unity runs Start as a coroutine. After the 2 s wait it sets the first SeitenZug_Soll from
	/// SeitenZug's offset, while INILesen sets it at once.
	/// </summary>
	IEnumerator Start() {

        yield return new WaitForSeconds (2.0f);
        SeitenZug_Soll = SeitenZug.Zugpunkt_Off.z;
	}
	
	public void INILesen() {
        
		SeitenZug_Soll = SeitenZug.Zugpunkt_Off.z;

	}
	
	IEnumerator Lesen() {
        // The flag is cleared before the wait, so one read is started per stop and a turn
        // during the wait sets it again. Also updates Spindel2's target so
        // Spindel1's correction restarts from zero.
        if (lesen) {
        lesen = false;
	
		yield return new WaitForSeconds (0.3f);
		SeitenZug_Soll = SeitenZug.Zugpunkt_Off.z;
		Spindel2.VFB_Soll = FFB_Optimal.VFBdelta;
        }
	}
}
