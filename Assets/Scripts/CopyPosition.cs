/*
 * Each frame moves the object onto Ref's world position.
 */
using UnityEngine;

[System.Serializable]
public class CopyPosition : MonoBehaviour {
	
	public Transform Ref;		// Referenzobjekt
	
	public void Update () {
		transform.position = Ref.position;
	}
}
