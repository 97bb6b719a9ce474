/*
 * Steers a reference dummy each frame. Its z offset moves by the gap between the measured turn and
 * the target turn, and is held within Auslenkung_max of the start value. The arms are then aimed
 * at each other through LookAt.
 */
using UnityEngine;

[System.Serializable]
public class Unterlenker_Test : MonoBehaviour
{
	public bool Warnung;
	public float Auslenkung;
	public float Auslenkung_ini;
	public float Auslenkung_max;
	private float Auslenkung_temp;
	public float Drehung_ist;
	public float Drehung_soll;
	public float Drehfaktor;
	public float Faktor;
	public Transform UL_R;
	public Transform UL_L;
	public Transform UL_L_Ref;
	public Transform UL_R_Ref;
	public Transform UL_Ref;
	public Transform GetPflugDir;
	
	public Unterlenker_Test()
	{
		Auslenkung = -0.6f;
		Auslenkung_ini = -0.6f;
	}
	
	public void Update ()
	{
		// Uses last frame's Drehung_soll and Drehung_ist, since both are refreshed further down.
		Auslenkung -= (Drehung_ist - Drehung_soll*Drehfaktor)*Faktor;
		Auslenkung_temp = Auslenkung - Auslenkung_ini;
	
		Drehung_soll = -(GetPflugDir.rotation.y);
	
		//Ablesen min & max Auslenkung
		if (Mathf.Abs(Auslenkung_temp) > Auslenkung_max) {
			// Multiplies the limit by the sign of the offset: with ini -0.6, max 0.2 and
			// Auslenkung -0.9, the result is -0.8.
			Auslenkung = Auslenkung_max*Mathf.Abs(Auslenkung_temp)/Auslenkung_temp + Auslenkung_ini;
			Warnung = true;
		}else Warnung = false;
		
		//Schreiben in den Unterlenker-Referenzdummy	
		Vector3 pos = transform.position;
		pos.z = Auslenkung;
		transform.position = pos;
	
		//Drehung des Dummys
		UL_R.LookAt(transform);
		transform.position = UL_R_Ref.position;
		transform.LookAt(UL_L_Ref);
		UL_L.LookAt(UL_Ref);
	
		Drehung_ist = transform.localRotation.y;
	}
}
