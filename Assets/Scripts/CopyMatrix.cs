/*
 * Each frame copies the world rotation and position of Ref.
 */
using UnityEngine;

[System.Serializable]
public class CopyMatrix : MonoBehaviour {
	
	public Transform Ref;		// Referenzobjekt
	
	public void Update () {
		transform.eulerAngles = Ref.eulerAngles;
		transform.position = Ref.position;
	}
}
