/*
 * Spins the object about its local axis by Speed on each physics step.
 */
using UnityEngine;

[System.Serializable]
public class Rotation : MonoBehaviour {
	public Vector3 axis;
	public float Speed;
	
	void FixedUpdate () {
		transform.RotateAroundLocal (axis, Speed);
	}

}
