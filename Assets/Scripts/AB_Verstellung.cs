/*
 * Press handler for a step button: it shows image2 while held and passes its own button_id, the
 * step added to the level, to AB_Switcher.AB_Switch; release restores image1.
 */
using UnityEngine;

[System.Serializable]
public class AB_Verstellung : MonoBehaviour {
		
		// Texturvariablen
		public Texture image1;
		public Texture image2;
		
		// Initialisierung
		public Transform AB_Schalter;
		
		public int button_id;
		
		public void OnMouseDown () {
  
    		guiTexture.texture = image2;		// Texturwechsel
	
    		((AB_Switcher)AB_Schalter.GetComponent(typeof(AB_Switcher))).AB_Switch(button_id);
    		
    		Debug.Log("AB_Schalter_angeschoben");
   		}	
    	
    	public void OnMouseUp () {

    		guiTexture.texture = image1;
    	}
    	

}
