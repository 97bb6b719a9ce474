/*
 * Each frame turns the object to face Ref and stores the distance to Ref in Dist.
 */
using UnityEngine;

[System.Serializable]
public class LookAt1 : MonoBehaviour {
	
	public Transform Ref;		// Referenzobjekt
	
	public float Dist;
	
	public void Update () {
		transform.LookAt(Ref);
		Dist = (Ref.transform.position - transform.position).magnitude;
	}
}
