/*
 * Each frame turns the plough's rotation into a sideways offset of this arm. The offset is clamped
 * to the shared Min and Max, and the arm is then placed and turned along a circular rail.
 */
using UnityEngine;

[System.Serializable]
public class Unterlenker : MonoBehaviour {

	public float Pos_z;
	public float Pos_x;
	public float Max_deb;
	public float Min_deb;
	[System.NonSerialized]
	static public float Max = 0.35f;
	[System.NonSerialized]
	static public float Min = -0.35f;
	public float Ackerschiene;
	public float Drehfaktor;
	public HingeJoint HingeJoint1;
	public HingeJoint HingeJoint2;
	public Transform GetPflugDir;
	public float Pflug_Dir;
	public float Factor_Dir;
	public float Test_Twist;
	
	public void Update ()
	{
		
		Pflug_Dir = GetPflugDir.rotation.y;
	
		Pos_z = Pflug_Dir * Factor_Dir;
	
	
		Max_deb = Max;
		Min_deb = Min;
	
	
		//Ablesen min & max Auslenkung
		if (Pos_z > Max){Pos_z = Max;}
		if (Pos_z < Min){Pos_z = Min;}
	
		//Schreiben in den Ackerschienendummy
		Pos_x = Ackerschiene - Mathf.Sqrt(Ackerschiene*Ackerschiene - Pos_z*Pos_z);
		Vector3 posZ = transform.position;
		posZ.z = Pos_z;
		transform.position = posZ;
	
		Vector3 posX = transform.position;
		posX.x = Pos_x;
		transform.position = posX;
	
		Quaternion rot = transform.rotation;
		rot.y = Pos_z*Drehfaktor;
		transform.rotation = rot;
		Test_Twist = Pos_z*Drehfaktor;
	}
}
