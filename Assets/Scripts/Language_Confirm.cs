/*
 * Confirm button for the language screen. It shows image2 on hover, image3 while pressed and
 * image1 otherwise. Releasing it deactivates the whole Frontend hierarchy. Language receives the
 * index broadcast by Language_Select and swaps in that language's three textures.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Language_Confirm : MonoBehaviour {
	
	public Texture2D image1;
	public Texture2D image2;
	public Texture2D image3;
	
	public int buttonSelected;
	public int buttonReceived;
	
	public GameObject Frontend;
	
	public bool Loaded;
	
	public Texture2D[] texture1_list;
	public Texture2D[] texture2_list;
	public Texture2D[] texture3_list;
	
	
	public void OnMouseEnter () {
  		guiTexture.texture = image2;
	}
 	
	public void OnMouseExit () {
  		guiTexture.texture = image1;
	}
	
	public void OnMouseDown () {
  		guiTexture.texture = image3;
	}
	
	public void OnMouseUp () {
  		Frontend.SetActiveRecursively (false);
	}
	
	public IEnumerator Start () {
		yield return new WaitForSeconds (1.0f);
	}
	
	
	

	
	public void Language (object buttonSelected) {
			// The unboxing cast needs a boxed int, and each texture list needs an entry at that
			// index.
			buttonReceived = (int)buttonSelected;
			
			image1 = texture1_list[buttonReceived];
			image2 = texture2_list[buttonReceived];
			image3 = texture3_list[buttonReceived];
			
			guiTexture.texture = image1;

	}
 
}
