/*
 * Language radio button. A click highlights it and broadcasts its button_no as "Language" through
 * Frontend, which reaches every receiver, including the other language buttons.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Language_Select : MonoBehaviour {
	
	//	String BroadCast
	
	public Texture image1;
	public Texture image2;
	public bool clicked;
	
	public Transform Frontend;
	
	public int button_no;
	public int button_Selected;
	
	public void OnMouseDown () {
  
    	guiTexture.texture = image2;		// Texturwechsel
    	clicked = true;
    	
    	Frontend.BroadcastMessage("Language", button_no);


   	}	
   	
     	
   	
   	public void Language (object button_Selected) {
		// Only the button whose number matches the broadcast stays highlighted; all the others
		// revert to image1.
		if (!object.Equals(button_Selected, button_no)) {
			guiTexture.texture = image1;
    		clicked = false;
		} else {
			guiTexture.texture = image2;
    		clicked = true;
		}
   		
   }
   	
   	public IEnumerator Start () {
   		// A button saved as clicked rebroadcasts its language one second after start, so the
   		// preset choice reaches all receivers.
   		if (clicked) {
   			yield return new WaitForSeconds (1.0f);
   			Frontend.BroadcastMessage("Language", button_no);
   		}
   	}
 
}
