/*
 * Drives a second spindle from MouseClicked_02.SpindelDrehen. While Abstand2 allows, each turn
 * shifts HingeJoint1's target by the same amount and rotates the spindle about y. Once turning
 * stops, Lesen stores FFB_Optimal.VFBdelta in the static VFB_Soll, which Spindel1 reads.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Spindel2 : MonoBehaviour {
	public HingeJoint HingeJoint1;

	public float Spindeldrehen;
	public float SpindelFaktor;

	public float AbstandMin;
	public float AbstandMax;
	public float Massstab;
    [System.NonSerialized]	
    public static float Abstand2;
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
	public static float VFB_Soll;
    private bool lesen;

	void FixedUpdate () {
		Abstand2 = Massstab * (Ankerpunkt1.position - Ankerpunkt2.position).magnitude;
		Drehung = MouseClicked_02.SpindelDrehen;
		
		if(Drehung > 0){
			// Positive turns need Abstand2 at or above AbstandMin, and negative ones need it at or
			// below AbstandMax. At a limit, only turns of the other sign still apply.
			if(Abstand2 >= AbstandMin){
				JointSpring spring1 = HingeJoint1.spring;
				spring1.targetPosition = spring1.targetPosition + Drehung;
				HingeJoint1.spring = spring1;
				Spindel.Rotate(0, SpindelFaktor * Drehung, 0);
                lesen = true;
			}
		}
		else if(Drehung < 0){
			if(Abstand2 <= AbstandMax){
				JointSpring spring1 = HingeJoint1.spring;
				spring1.targetPosition = spring1.targetPosition + Drehung;
				HingeJoint1.spring = spring1;
				Spindel.Rotate(0, SpindelFaktor * Drehung, 0);
                lesen = true;
			}
		}
		else{
			if (lesen)StartCoroutine(Lesen());
		}
		
		Ankerpunkt1.LookAt(Ankerpunkt2);
		Ankerpunkt2.LookAt(Ankerpunkt1);
		
		
		
		// As in Spindel1, Mat1 takes color2 at AbstandMin and Mat2 takes it at AbstandMax.
		if(Abstand2 <= AbstandMin){
			color_inter1 = color2;
			color_inter2 = color1;
		}
		else if(Abstand2 >= AbstandMax){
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
	
	IEnumerator Start() {
		
		yield return new WaitForSeconds (2.0f);
		VFB_Soll = FFB_Optimal.VFBdelta;

	}
	
	public void INILesen() {
		
		VFB_Soll = FFB_Optimal.VFBdelta;
	}
	
	/// <summary>
	/// VFB_Soll is taken 0.3 s after turning stops, not at the moment it stops.
	/// </summary>
	IEnumerator Lesen() {
		
        if (lesen) {
        lesen = false;

		yield return new WaitForSeconds (0.3f);
		VFB_Soll = FFB_Optimal.VFBdelta;
		
        }

		
	}
}
