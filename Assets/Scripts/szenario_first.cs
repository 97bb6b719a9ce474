/*
 * Radio button for a scenario. A click highlights it, resets the sibling buttons and sets the
 * spring targets of three hinges from arrays indexed by bestaetigen.AB_Set. After half a second it
 * calls INILesen on both Spindel components.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class szenario_first : MonoBehaviour
{
	public Texture image1;
	public Texture image2;
	public bool clicked;
	public Transform Radios;
	public int button_no;
	public int button_Clicked;
	public int button_received;
	
	public HingeJoint Hinge1;
	/// <summary>
	/// Each PosHinge array needs an entry at every AB_Set value in use, which is index 1 by
	/// default.
	/// </summary>
	public float[] PosHinge1;
	public HingeJoint Hinge2;
	public float[] PosHinge2;
	public HingeJoint Hinge3;
	public float[] PosHinge3;
	
	public GameObject Gelenk1;
	public GameObject Gelenk2;
	
	public IEnumerator OnMouseDown ()
	{
		this.guiTexture.texture = image2;
		clicked = true;
		button_Clicked = button_no;
		
		Radios.BroadcastMessage("DefaultRadio", button_Clicked);
		
		// JointSpring is a struct, so it is copied, changed and written back for the joint to take
		// it.
		JointSpring spring1 = Hinge1.spring;
		spring1.targetPosition = PosHinge1[bestaetigen.AB_Set];
		Hinge1.spring = spring1;

		JointSpring spring2 = Hinge2.spring;
		spring2.targetPosition = PosHinge2[bestaetigen.AB_Set];
		Hinge2.spring = spring2;
	
		JointSpring spring3 = Hinge3.spring;
		spring3.targetPosition = PosHinge3[bestaetigen.AB_Set];
		Hinge3.spring = spring3;
	
		// Gives the hinges time to move before INILesen runs.
		yield return new WaitForSeconds (0.5f);
		//Starten der Spindelscripts
		((Spindel1) Gelenk1.GetComponent(typeof(Spindel1))).INILesen();
		((Spindel2) Gelenk2.GetComponent(typeof(Spindel2))).INILesen();
	}

	public void DefaultRadio (object button_received)
	{
		// Stores the selected number, which SetSzenario checks later.
		button_Clicked = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(button_received);
		if(button_Clicked != button_no){
		this.guiTexture.texture = image1;
		clicked = false; }
		
		else {
		this.guiTexture.texture = image2;
		clicked = true; }
	}
	
	public void SetSzenario()
	{
		// Only the button selected by the last click or DefaultRadio reapplies its targets with
		// the current AB_Set.
		if (button_Clicked == button_no){
		JointSpring spring1 = Hinge1.spring;
		spring1.targetPosition = PosHinge1[bestaetigen.AB_Set];
		Hinge1.spring = spring1;

		JointSpring spring2 = Hinge2.spring;
		spring2.targetPosition = PosHinge2[bestaetigen.AB_Set];
		Hinge2.spring = spring2;
	
		JointSpring spring3 = Hinge3.spring;
		spring3.targetPosition = PosHinge3[bestaetigen.AB_Set];
		Hinge3.spring = spring3;
		}
	}
}
