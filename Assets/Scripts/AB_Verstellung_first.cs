/*
 * Direct selection button for one spacing level. A click sets the Spindel3 spacing and
 * optimal-speed statics from this button's own values and starts Spindel3_first. It stores the
 * zero-based level in bestaetigen.AB_Set and broadcasts DefaultRadio so every radio and the
 * switcher bubble show this choice. It also copies the level into AB_Switcher.button_no so later
 * +/- steps start from it. Half a second later both joints reread their settings through INILesen.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class AB_Verstellung_first : MonoBehaviour {
		
		public float AB;
		
		public float VFB;
		
		// Texturvariablen
		public Texture image1;
		public Texture image2;
		public bool clicked;
		
		
		public Transform Radios;
		
		// Initialisierung
		public Transform AB_Schalter;
		public Transform Szenario_Schalter;
		public int button_no;
		public int button_Clicked;
		
		
		public GameObject AB_Hydraulik;
		public GameObject Gelenk1;
		public GameObject Gelenk2;
		
		public HingeJoint Hinge3;
		public float PosHinge3;
		
		public IEnumerator OnMouseDown  () {
  
   			// Einstellung des Abstandes und der Optimalgeschwindigkeit
    		Spindel3.FaktorAbstand = AB;
    		Spindel3.VFB_Optimal = VFB;
    		
   			// The Spindel3 coroutine is started through this component, so it runs under this
   			// object rather than the hydraulics object.
   			StartCoroutine( ((Spindel3)AB_Hydraulik.GetComponent(typeof(Spindel3))).Spindel3_first());

    		guiTexture.texture = image2;		// Texturwechsel
    		clicked = true;
    		button_Clicked = button_no;
    		// Example: a button_no of 2 stores AB_Set 1.
    		bestaetigen.AB_Set = button_no-1;
    	Radios.BroadcastMessage("DefaultRadio", button_Clicked);
    	AB_Schalter.BroadcastMessage("DefaultRadio", button_Clicked);
		Szenario_Schalter.BroadcastMessage("SetSzenario");	
			AB_Switcher.button_no = button_no;
		
		yield return new WaitForSeconds (0.5f);
		((Spindel1)Gelenk1.GetComponent(typeof(Spindel1))).INILesen();
		((Spindel2)Gelenk2.GetComponent(typeof(Spindel2))).INILesen();
		
   		}	
    	
    	public void DefaultRadio (object button_Clicked) {
		// Equals on two boxed ints compares their values, so only the button whose number was
		// broadcast stays highlighted; an argument of another numeric type never matches.
		if (!object.Equals(button_Clicked, button_no)) {
			guiTexture.texture = image1;
    		clicked = false;
		} else {
			guiTexture.texture = image2;
    		clicked = true;
		}
	}
}
