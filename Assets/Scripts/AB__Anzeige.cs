using UnityEngine;

[System.Serializable]
public class AB__Anzeige : MonoBehaviour {
	
	public float Offset;
	public float Factor;
	
	public GameObject Schar;
	
	
		
	public void Update () {
		
		// Linearer Zusammenhang zwischen Offset und Faktor bezüglich der Winkeldifferenz zwischen Schar und Zeigernullpunkt wird
		// genutzt, um die Winkelverschiebung des Pointers zu ermöglichen
		Vector3 angles = transform.localEulerAngles;
		// Pointer angle is linear in the blade's x angle. Example: Offset 30, blade at 20, Factor
		// 2 gives z = 20.
		angles.z = (Offset - Schar.transform.localEulerAngles.x) * Factor;
		transform.localEulerAngles = angles;
		
	}
}
