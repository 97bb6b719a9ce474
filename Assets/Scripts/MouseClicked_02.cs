/*
 * Each frame copies its own static SpindelDrehen into Test. The static is separate from the
 * same-named field in MouseClicked_01.
 */
using UnityEngine;

[System.Serializable]
public class MouseClicked_02 : MonoBehaviour {
	public GameObject arrowRight1;
	public GameObject arrowLeft1;
	
	public GameObject arrowRight2;
	public GameObject arrowLeft2;
	
	[System.NonSerialized]
	public static float SpindelDrehen;
	
	public float Test;
	
	public void Update () {
		Test = SpindelDrehen;
	}
}
