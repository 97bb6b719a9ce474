/*
 * Each frame gives the object Ref's world rotation.
 */
using UnityEngine;

[System.Serializable]
public class CopyRotation : MonoBehaviour {
	public Transform Ref;		// Referenzobjekt
	
	public void Update () {
		transform.eulerAngles = Ref.eulerAngles;
	}
}
