/*
 * Moves a selection bubble and steps a three-level spacing setting that the Spindel3 hydraulics
 * read. An id of 0 only positions the bubble at Bubbles[Bubble_id], or at
 * Bubbles_Tablet[Bubble_id] on tablets. Any other id is added to the shared static button_no,
 * which is clamped to 1..3. The result selects the AB and VFB entries, so both arrays need at
 * least four elements. DefaultRadio then maps 1..3 to bubble 0..2 and calls back with id 0, and
 * Spindel3_go starts the adjustment.
 */
using UnityEngine;

[System.Serializable]
public class AB_Switcher : MonoBehaviour {

	public float[] AB;
	
	public float[] VFB;
	  
	public GameObject AB_Hydraulik;
 
	public float[] Bubbles;
	public int Bubble_id = 1;

	[System.NonSerialized]
	public static int button_no = 2;
	
	public int button_Clicked;
	
	public int button_id;

	public bool Tablet;
	
	public float[] Bubbles_Tablet;
	
	public void AB_Switch (int id_in) {
    	button_id = id_in;
    	if (button_id == 0) {
    		if (!Tablet) {
    			// Buttonposition
    			Rect inset = guiTexture.pixelInset;
    			inset.x = Bubbles[Bubble_id];
    			guiTexture.pixelInset = inset;
    		} else {
    			transform.localPosition = new Vector3(Bubbles_Tablet[Bubble_id], 0.36f, 0.9f);
    		}
    	} else {
    		// Example: button_no 3 plus id +1 gives 4, which is clamped back to 3; 1 plus -1 gives
    		// 0, which becomes 1.
    		button_no = button_no + button_id;
    		if (button_no < 1) {
    			button_no = 1;
    		}
    		if (button_no > 3) {
    			button_no = 3;
    		}
    		
    		// Einstellung des Abstandes und der Optimalgeschwindigkeit
    		Spindel3.FaktorAbstand = AB[button_no];
    		Spindel3.VFB_Optimal = VFB[button_no];
    		
    		button_Clicked = button_no;
        		
    		DefaultRadio(button_Clicked);

    		
        	// Start der Spindel_Verstellung
     		((Spindel3)AB_Hydraulik.GetComponent(typeof(Spindel3))).Spindel3_go();
        	Debug.Log("Spindel3_go_angeschoben");
    	}
    }
    
	
	// Schaltersignal = Zifferneingabe
	public void DefaultRadio (object button_Clicked) {
		// Also reached by BroadcastMessage, so the value arrives boxed; values outside 1..3 leave
		// the bubble where it is.
		switch (System.Convert.ToInt32(button_Clicked)){
		case 1:
			Bubble_id = 0;
			AB_Switch(0);
			break;
		case 2:
			Bubble_id = 1;
			AB_Switch(0);
			break;
		case 3:
			Bubble_id = 2;
			AB_Switch(0);
			break;
		default:
			break;
		}
	}
}
