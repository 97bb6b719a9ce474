/*
 * Start launches an endless coroutine that cycles through four textures, showing each for half a
 * second, which makes a two-second loop. It stops only when the object is disabled or destroyed.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class Loading : MonoBehaviour {
	
	public bool displayLabel;
	public GUIText GUIProgress;
	
	public Texture image1;
	public Texture image2;
	public Texture image3;
	public Texture image4;
	
	public void Start ()
	{
		StartCoroutine (FlashLabel ());
	}
	

	public IEnumerator FlashLabel ()
	{
		while (true) {
			guiTexture.texture = image1;
			yield return new WaitForSeconds (0.5f);
			guiTexture.texture = image2;
			yield return new WaitForSeconds (0.5f);
			guiTexture.texture = image3;
			yield return new WaitForSeconds (0.5f);
			guiTexture.texture = image4;
			yield return new WaitForSeconds (0.5f);
		}
	}
}
