/*
 * Shows the texture_list entry for the language index received from the Language broadcast, so the
 * list needs one texture per language.
 */
using UnityEngine;

[System.Serializable]
public class Language_Receive : MonoBehaviour {
	
	
	private int buttonSelected;
	private int buttonReceived;
	
	public Texture2D[] texture_list;
	
	public void Language (object buttonSelected) {
			buttonReceived = (int)buttonSelected;
			guiTexture.texture = texture_list[buttonReceived];
	}
 
}
