/*
 * Confirm button with hover and press images. A press shows the third image and waits one second.
 * It then hides the front end and the help, turns on the picture-in-picture camera and both
 * SpindelAnzeige displays, and sets Quit_App.GoFull.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class bestaetigen : MonoBehaviour {

	public Texture2D image1;
	public Texture2D image2;
	public Texture2D image3;
	private int buttonSelected;
	private int buttonReceived;
	public GameObject Frontend;
	public GameObject START_bg;
	public bool Set_bg = true;
	public GameObject Hilfe;
	public GameObject Quit;
	public Camera PiP;
	public GameObject Bubble1;
	public GameObject Bubble2;
	
	[System.NonSerialized]
	static public int AB_Set = 1;
	public Texture2D[] texture1_list;
	public Texture2D[] texture2_list;
	public Texture2D[] texture3_list;
	
	public void Start ()
	{
		if(Set_bg) {
			Color color = START_bg.guiTexture.color;
			color.a = 255;
			START_bg.guiTexture.color = color;
		}
	}
	
	public void OnMouseEnter ()
	{
		this.guiTexture.texture = image2;
	}
	
	public void OnMouseExit ()
	{
		this.guiTexture.texture = image1;
	}
	
	/// <summary>
	/// Unity runs an IEnumerator OnMouseDown as a coroutine, so the wait does not block the frame.
	/// </summary>
	public IEnumerator OnMouseDown () //Function to execute on mouse click
	{
		this.guiTexture.texture = image3; //Change GameObject's texture
		yield return new WaitForSeconds (1.0f); //Waits 1 second before continuing
		
		Quit_App.GoFull = true;
		Frontend.SetActiveRecursively(false);
		PiP.enabled = true;
		((SpindelAnzeige) Bubble1.GetComponent(typeof(SpindelAnzeige))).enabled = true;
		((SpindelAnzeige) Bubble2.GetComponent(typeof(SpindelAnzeige))).enabled = true;
		Hilfe.SetActiveRecursively(false);
	}

	public void Language (object buttonSelected)
	{
		// The language index must be valid for all three texture lists.
		buttonReceived = Boo.Lang.Runtime.RuntimeServices.UnboxInt32(buttonSelected);
		image1 = texture1_list[buttonReceived];
		image2 = texture2_list[buttonReceived];
		image3 = texture3_list[buttonReceived];	
		this.guiTexture.texture = image1;
	}
}
