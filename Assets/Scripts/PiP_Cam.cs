/*
 * Shows or hides a picture-in-picture camera when this object is clicked, and keeps its viewport
 * and a frame of GUI textures fitted to the screen. OnMouseDown flips PiP_Active, toggles the
 * camera and frame, moves Bubble, and calls SetFrames when opening. Update calls SetFrames again
 * only when the screen size differs from the size cached in ScreenW_Cmp and ScreenH_Cmp. SetFrames
 * does nothing while PiP_Active is false, so the flag has to be set before it is called.
 */
using UnityEngine;

[System.Serializable]
public class PiP_Cam : MonoBehaviour {

	public GameObject PipCam;
	public bool PiP_Active;
	
	public GameObject Bubble;
	public GameObject PiP_Frame;
	public Transform PiP_Edge1;
	public Transform PiP_Edge2;
	public Transform PiP_Edge3;
	public Transform PiP_Edge4;
	
	public Transform PiP_Connect1;
	public Transform PiP_Connect2;
	public Transform PiP_Connect3;
	public Transform PiP_Connect4;
	
	public float PosFromRight;
	public float PosFromUp;
	public float RelativeWidth;
	public float Ratio;
	
	public float ScreenW;
	public float ScreenH;
	public float ScreenW_Cmp;
	public float ScreenH_Cmp;
	
	public float Offset_x;
	public float Offset_y;
	
	public bool Tablet;
	public float[] Offsets_Tablet;
	
	public void Update () {
	  if (PiP_Active == true){	
		  
	     ScreenW = Screen.width;
		 ScreenH = Screen.height;
		
		// Comparing against the cached size keeps the layout work to frames where the screen size
		// has changed.
		if (ScreenW_Cmp != ScreenW || ScreenH_Cmp != ScreenH){
			SetFrames();
			ScreenW_Cmp = ScreenW;
			ScreenH_Cmp = ScreenH;
		}
	  }
	}
	
	/// <summary>
	/// In tablet mode Bubble's local x is set from Offsets_Tablet[0] when closing and from [1] when
	/// opening, so that array needs at least two entries. Otherwise its pixel inset x switches
	/// between 24 and 56.
	/// </summary>
	public void OnMouseDown () {
		if (PiP_Active == true){	
			PipCam.active = false;
			PiP_Active = false;
			PiP_Frame.SetActiveRecursively(false);
			
			if (Tablet == true){
				Vector3 position = Bubble.transform.localPosition;
				position.x = Offsets_Tablet[0];
				Bubble.transform.localPosition = position;
			}
			
			else{
				Rect inset = Bubble.guiTexture.pixelInset;
				inset.x = 24;
				Bubble.guiTexture.pixelInset = inset;
			}
		}
		else{
			PipCam.active = true;
			PiP_Active = true;
			PiP_Frame.SetActiveRecursively(true);
			
			if (Tablet == true){
				Vector3 position = Bubble.transform.localPosition;
				position.x = Offsets_Tablet[1];
				Bubble.transform.localPosition = position;
			}
			else{
				Rect inset = Bubble.guiTexture.pixelInset;
				inset.x = 56;
				Bubble.guiTexture.pixelInset = inset;
			}
			
			// Refreshing the cache here stops the next Update from laying out the frame a second
			// time.
			SetFrames();
			ScreenW_Cmp = ScreenW;
			ScreenH_Cmp = ScreenH;
		}
	}

	public void SetFrames () {
	  if(PiP_Active == true){
		ScreenW = Screen.width;
		ScreenH = Screen.height;
			
		// Rect is a struct, so each change is written back to camera.rect. The height is chosen so
		// the view's pixel aspect equals Ratio. On a 1000×500 screen with RelativeWidth 0.3 and
		// Ratio 1.5, the view is 300×200 pixels and height = 0.3·1000/1.5/500 = 0.4.
		Rect camRect = PipCam.camera.rect;
		camRect.width = RelativeWidth;
		PipCam.camera.rect = camRect;
		camRect = PipCam.camera.rect;
		camRect.height = RelativeWidth * ScreenW / Ratio / ScreenH;
		PipCam.camera.rect = camRect;
		camRect = PipCam.camera.rect;
		// x and y put the view's top-right corner PosFromRight and PosFromUp pixels from the
		// screen's top-right. With PosFromRight 20, x = (700 − 20)/1000 = 0.68, so the view ends
		// at 980 pixels.
		camRect.x = ( ScreenW * (1 - RelativeWidth) - PosFromRight ) / ScreenW;
		PipCam.camera.rect = camRect;
		camRect = PipCam.camera.rect;
		camRect.y = ( ScreenH - RelativeWidth * ScreenW / Ratio - PosFromUp ) / ScreenH;
		PipCam.camera.rect = camRect;
		
		// Pixel insets are offsets from each texture's own position. The negated sums reuse the
		// view's pixel width, height and margins to place the four corner pieces around it.
		Rect inset = PiP_Edge1.guiTexture.pixelInset;
		inset.x = - ( RelativeWidth * ScreenW + PosFromRight + 7);
		PiP_Edge1.guiTexture.pixelInset = inset;
		inset = PiP_Edge1.guiTexture.pixelInset;
		inset.y = - (	PosFromUp + 9 );
		PiP_Edge1.guiTexture.pixelInset = inset;
		
		inset = PiP_Edge2.guiTexture.pixelInset;
		inset.x = - ( PosFromRight + 10 );
		PiP_Edge2.guiTexture.pixelInset = inset;
		inset = PiP_Edge2.guiTexture.pixelInset;
		inset.y = - (	PosFromUp + 9 );
		PiP_Edge2.guiTexture.pixelInset = inset;
		 
		inset = PiP_Edge3.guiTexture.pixelInset;
		inset.x = - ( PosFromRight + 10 );
		PiP_Edge3.guiTexture.pixelInset = inset;
		inset = PiP_Edge3.guiTexture.pixelInset;
		inset.y = - (	PosFromUp + RelativeWidth * ScreenW / Ratio + 8 );
		PiP_Edge3.guiTexture.pixelInset = inset;
		
		inset = PiP_Edge4.guiTexture.pixelInset;
		inset.x = - ( RelativeWidth * ScreenW + PosFromRight + 7);
		PiP_Edge4.guiTexture.pixelInset = inset;
		inset = PiP_Edge4.guiTexture.pixelInset;
		inset.y = - (	PosFromUp + RelativeWidth * ScreenW / Ratio + 8 );
		PiP_Edge4.guiTexture.pixelInset = inset;
		
		// The bars read the corner insets set above, and Connect3 and Connect4 copy Connect1's
		// width and Connect2's height. These blocks must therefore stay after the ones they read.
		inset = PiP_Connect1.guiTexture.pixelInset;
		inset.x = PiP_Edge1.guiTexture.pixelInset.x + 15;
		PiP_Connect1.guiTexture.pixelInset = inset;
		inset = PiP_Connect1.guiTexture.pixelInset;
		inset.y = - (	PosFromUp );
		PiP_Connect1.guiTexture.pixelInset = inset;
		inset = PiP_Connect1.guiTexture.pixelInset;
		inset.width = RelativeWidth * ScreenW - 18;
		PiP_Connect1.guiTexture.pixelInset = inset;
		
		inset = PiP_Connect2.guiTexture.pixelInset;
		inset.x = - ( PosFromRight + 10 );
		PiP_Connect2.guiTexture.pixelInset = inset;
		inset = PiP_Connect2.guiTexture.pixelInset;
		inset.y = PiP_Edge4.guiTexture.pixelInset.y + 15;
		PiP_Connect2.guiTexture.pixelInset = inset;
		inset = PiP_Connect2.guiTexture.pixelInset;
		inset.height = RelativeWidth * ScreenW / Ratio - 16;
		PiP_Connect2.guiTexture.pixelInset = inset;
		 
		inset = PiP_Connect3.guiTexture.pixelInset;
		inset.x = PiP_Edge1.guiTexture.pixelInset.x + 15;
		PiP_Connect3.guiTexture.pixelInset = inset;
		inset = PiP_Connect3.guiTexture.pixelInset;
		inset.y = - (	PosFromUp + RelativeWidth * ScreenW / Ratio + 8 );
		PiP_Connect3.guiTexture.pixelInset = inset;
		inset = PiP_Connect3.guiTexture.pixelInset;
		inset.width = PiP_Connect1.guiTexture.pixelInset.width;
		PiP_Connect3.guiTexture.pixelInset = inset;
		 
		inset = PiP_Connect4.guiTexture.pixelInset;
		inset.x = - ( RelativeWidth * ScreenW + PosFromRight + 7);
		PiP_Connect4.guiTexture.pixelInset = inset;
		inset = PiP_Connect4.guiTexture.pixelInset;
		inset.y = PiP_Edge4.guiTexture.pixelInset.y + 15;
		PiP_Connect4.guiTexture.pixelInset = inset;
		inset = PiP_Connect4.guiTexture.pixelInset;
		inset.height = PiP_Connect2.guiTexture.pixelInset.height;
		PiP_Connect4.guiTexture.pixelInset = inset;
		
	  }	
	}
}
