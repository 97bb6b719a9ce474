using UnityEngine;

[System.Serializable]
public class ButtonCam : MonoBehaviour {
		
	//Liste des Namens und Positionen der Buttons
	public Vector3 Twist;
	public Vector3 Move;
	public Vector3 Zero;
	
	public GameObject Back;
	
	public Texture Default;
	public Texture Used;
	
	//Rotationsspeed und Richtung auf 0 setzen wenn die Keyup methode ausgeführt wird.
	
	void OnMouseDown ()
	{
    	// While pressed, this button's Twist and Move become the shared camera inputs.
    	ButtonCamControl.Twist = Twist;
		ButtonCamControl.Move = Move;
		Back.guiTexture.texture = Used;
	} 
	
	void OnMouseUp ()
	{
		// Release resets the inputs to Zero, so the camera eases to a stop.
		ButtonCamControl.Twist = Zero;
		ButtonCamControl.Move = Zero;
		Back.guiTexture.texture = Default;
	}
	
}
