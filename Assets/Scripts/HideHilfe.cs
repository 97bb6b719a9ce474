/*
 * A click hides Hilfe with all its children and switches the PiP camera on.
 */
using UnityEngine;

[System.Serializable]
public class HideHilfe : MonoBehaviour {
	public GameObject Hilfe;
	public Camera PiP;
	public void OnMouseDown () {
		Hilfe.SetActiveRecursively(false);
		PiP.enabled = true;
	}

}
