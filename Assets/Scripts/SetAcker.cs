/*
 * Every frame copies Ref_euler's world rotation onto Euler and moves this object to Ref_pos. It
 * then overrides the object's local x and y with xTrans and yTrans.
 */
using UnityEngine;

[System.Serializable]
public class SetAcker : MonoBehaviour {
	
	public Transform Ref_pos;
	
	public Transform Euler;
	public Transform Ref_euler;
	public float xTrans;
	public float yTrans;

	void Update () {
		
		Euler.eulerAngles = Ref_euler.eulerAngles;
		
		transform.position = Ref_pos.position;
		Vector3 pos = transform.localPosition;
		pos.x = xTrans;
		transform.localPosition = pos;
		
		Vector3 pos2 = transform.localPosition;
		pos2.y = yTrans;
		transform.localPosition = pos2;
	}
}
