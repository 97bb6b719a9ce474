/*
 * Each frame faces Ref and sets the local z scale to half the distance to it; a distance of 4
 * gives 2.
 */
using UnityEngine;

[System.Serializable]
public class LookAt_plus_Scale : MonoBehaviour {
	
	public Transform Ref;		// Referenzobjekt
	
	public Vector3 Pos;
	
	public void Update () {
		transform.LookAt(Ref);
		Pos = transform.position - Ref.position;
		Vector3 scale = transform.localScale;
		scale.z = 0.5f *Pos.magnitude;
		transform.localScale = scale;
	}
}
