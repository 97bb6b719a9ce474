/*
 * Aims at Ref's position flattened to local height 0 in Neutral's parent, so the object turns
 * without tilting toward Ref's height. Dist is still measured to Ref itself.
 */
using UnityEngine;

[System.Serializable]
public class LookAt2 : MonoBehaviour {
	
	public Transform Ref;		// Referenzobjekt
	public Transform Neutral;
	public float Dist;
	
	public void Update () {
		Neutral.position = Ref.position;
		Vector3 neutralPosition = Neutral.localPosition;
		neutralPosition.y = 0;
		Neutral.localPosition = neutralPosition;
		transform.LookAt(Neutral);
		Dist = (Ref.transform.position - transform.position).magnitude;
	}
}
