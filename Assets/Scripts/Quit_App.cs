/*
 * Swaps this GUI texture while it is pressed and quits on click. It sets a fixed window size when
 * Tablet is off and publishes the static DataPath.
 */
using UnityEngine;

[System.Serializable]
public class Quit_App : MonoBehaviour {
	
	public Texture image1;
	public Texture image2;
	
	public bool fullScreen = false;
	
	public bool Tablet = true;
	[System.NonSerialized]
	public static string DataPath;
	[System.NonSerialized]
	public static bool GoFull;
	public Resolution Res;
	
	public void Start () {
		if (Tablet == false){
			fullScreen = false;
			Screen.SetResolution(694, 463, false);
		}
		
		if (Application.isWebPlayer){
			DataPath = Application.dataPath;
		}
		else{
			DataPath = "file://" + Application.dataPath;
		}
		Debug.Log("DataPath: " + DataPath);
	}
	
	public void OnMouseDown () {
		guiTexture.texture = image2;
		
		Application.Quit();
		
	}
	
	public void OnMouseUp () {
		guiTexture.texture = image1;
	}
	
	public void Update () {
		// F11 toggles only while the static GoFull is true. Going full screen uses the desktop
		// resolution, which is stored in Res.
		if (Input.GetKeyUp("f11") && GoFull == true){
			if (fullScreen == false){
				Res = Screen.currentResolution;
				fullScreen = true;
				Screen.SetResolution(Res.width, Res.height, true);
			}
			else{
				fullScreen = false;
				Screen.SetResolution (694, 463, false);
			}
		}
		
	}

}
