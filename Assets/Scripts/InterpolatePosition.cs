/*
 * Each frame places the object at the midpoint of Target_L and Target_R.
 */
using UnityEngine;

[System.Serializable]
public class InterpolatePosition : MonoBehaviour {
public Transform Target_L;
public Transform Target_R;
 
public Vector3 Pos;
 
	public void Update () {
  
    	transform.position = (Target_L.position + Target_R.position)/2;
  
   	}
   
}
