/*
 * Radio button that picks one of two tractor variants. A click highlights it and broadcasts its
 * number, so sibling buttons under Radios reset or stay highlighted. It also sets the Unterlenker
 * travel limits from Breite and swaps the wheel sets, the implement position and the chassis
 * width.
 */
using UnityEngine;

[System.Serializable]
public class Traktorauswahl_first : MonoBehaviour {
	
	public GameObject Wheel_BL_w;
	public GameObject Wheel_BR_w;
	public GameObject Wheel_FL_w;
	public GameObject Wheel_FR_w;
	public GameObject Wheel_BL_n;
	public GameObject Wheel_BR_n;
	public GameObject Wheel_FL_n;
	public GameObject Wheel_FR_n;
	public GameObject Chassis;
	/// <summary>
	/// Pairs of chassis x-scale and Acker local z values: the W values go with button 2, the N
	/// values with every other button.
	/// </summary>
	private float ChassisN = 0.8919f;
	private float ChassisW = 1.0f;
	public GameObject Acker;
	private float AckerN = 0.2727347f;
	private float AckerW = 0.18525f;

	public Texture image1;
	public Texture image2;
	public bool clicked;
	public Transform Radios;
	public int button_no;
	public int button_Clicked;
	public float Breite;

	public void OnMouseDown ()
	{
		this.guiTexture.texture = image2;
		clicked = true;
		button_Clicked = button_no;
		
		// Every DefaultRadio under Radios, this one included, compares the number with its own
		// button_no.
		Radios.BroadcastMessage("DefaultRadio", button_Clicked);
		
		// These limits are symmetric and shared statically with every Unterlenker; a Breite of 0.7
		// gives -0.35 to 0.35.
		Unterlenker.Max = Breite/2;
		Unterlenker.Min = -Breite/2;
		
		if (button_no == 2) {
			Wheel_BL_w.SetActiveRecursively (true);
			Wheel_BR_w.SetActiveRecursively (true);
			Wheel_FL_w.SetActiveRecursively (true);
			Wheel_FR_w.SetActiveRecursively (true);
			Wheel_BL_n.SetActiveRecursively (false);
			Wheel_BR_n.SetActiveRecursively (false);
			Wheel_FL_n.SetActiveRecursively (false);
			Wheel_FR_n.SetActiveRecursively (false);
			
			// Vector3 is a struct, so the copy is edited and then assigned back.
			Vector3 ackerPos = Acker.transform.localPosition;
			ackerPos.z = AckerW;
			Acker.transform.localPosition = ackerPos;
			Vector3 chassisScale = Chassis.transform.localScale;
			chassisScale.x = ChassisW;
			Chassis.transform.localScale = chassisScale;
	
		} else {
			Wheel_BL_n.SetActiveRecursively (true);
			Wheel_BR_n.SetActiveRecursively (true);
			Wheel_FL_n.SetActiveRecursively (true);
			Wheel_FR_n.SetActiveRecursively (true);
			Wheel_BL_w.SetActiveRecursively (false);
			Wheel_BR_w.SetActiveRecursively (false);
			Wheel_FL_w.SetActiveRecursively (false);
			Wheel_FR_w.SetActiveRecursively (false);	
			
			Vector3 ackerPos = Acker.transform.localPosition;
			ackerPos.z = AckerN;
			Acker.transform.localPosition = ackerPos;
			Vector3 chassisScale = Chassis.transform.localScale;
			chassisScale.x = ChassisN;
			Chassis.transform.localScale = chassisScale;
		}
	}

	public void DefaultRadio (object button_Clicked)
	{
		// The boxed argument is compared through the Boo runtime, so an int equal to button_no
		// selects this button.
		if(!Boo.Lang.Runtime.RuntimeServices.EqualityOperator(button_Clicked, button_no)){
		this.guiTexture.texture = image1;
		clicked = false; }
		
		else {
		this.guiTexture.texture = image2;
		clicked = true; }

	}
}
