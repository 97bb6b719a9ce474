/*
 * Each frame compares the target distance, taken from this object's local z scale, with its actual
 * z distance to VFB_Reference. It publishes the signed difference in the static VFBdelta. The
 * display shows materials[1] within ±VFB_delta_max and materials[0] otherwise. Example: a target
 * of 2, an actual distance of 2.3 and a maximum of 0.5 give 0.3, so index 1.
 */
using UnityEngine;

[System.Serializable]
public class FFB_Optimal : MonoBehaviour {
	public float VFB_soll;
	public float VFB_ist;
	[System.NonSerialized]
	public static float VFBdelta;
	
	public float VFB_delta_max;
	
	public float test;

	public Transform VFB_Optimal;
	public Transform VFB_Reference;
	
	public Material[] materials;
	public int index;
	
	public Renderer VFB_Display;
	
	public void Update() {
		
		VFB_soll = transform.localScale.z;
		
		VFB_ist = Mathf.Abs(VFB_Reference.position.z - transform.position.z);
		
		VFBdelta = VFB_ist - VFB_soll;
		
		test = VFBdelta;
		
		if (Mathf.Abs(VFBdelta) <= VFB_delta_max) {
			index = 1;
		} else {
			index = 0;
		}
		
		VFB_Display.sharedMaterial = materials[index];
		
	}
}
