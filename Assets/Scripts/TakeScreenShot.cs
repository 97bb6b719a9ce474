/*
 * Pressing F9 saves a double-resolution screenshot under the next unused numbered name.
 */
using UnityEngine;
using System.IO;

public class TakeScreenShot : MonoBehaviour
{
	private int screenshotCount;
    void Update()
    {
       if(Input.GetKeyDown("f9"))
       {
       		// The count increments before checking, so numbering starts at one.
       		do 
       		{
                screenshotCount++;
           }while(File.Exists("screenshot" + screenshotCount + ".png"));
			
			Application.CaptureScreenshot("screenshot" + screenshotCount + ".png", 2);
       }
 	}
}
