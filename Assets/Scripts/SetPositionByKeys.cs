/*
 * Holding q or a moves the object 0.0025 along world z per frame. The bound is checked before each
 * step, so z can end one step past Max or Min.
 */
using UnityEngine;

[System.Serializable]
public class SetPositionByKeys : MonoBehaviour {
	
	public Vector3 Pos;
	public float Max;
	public float Min;

	public void Update() {
		
		if (Input.GetKey("q")){
			if (transform.position.z <= Max) {	
				Vector3 pos = transform.position;
				pos.z = transform.position.z + 0.0025F;
				transform.position = pos;	
			}
		}
		
		if (Input.GetKey("a")){
			if (transform.position.z >= Min) {	
				Vector3 pos = transform.position;
				pos.z = transform.position.z - 0.0025F;
				transform.position = pos;	
			}
		}
	}
}
