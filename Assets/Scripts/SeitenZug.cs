/*
 * Each frame measures this object's offset from AchsMitte and publishes it as the static
 * Zugpunkt_Off, which Spindel1 reads. It turns Reifen in proportion to the offset's z part and
 * shows a left or right indicator scaled to its size.
 */
using UnityEngine;

[System.Serializable]
public class SeitenZug : MonoBehaviour {
	
	[System.NonSerialized]
	public static Vector3 Zugpunkt_Off;
	
	public Transform AchsMitte;
	public Transform Reifen;
	public Transform Seitenzug_L;
	public Transform Seitenzug_R;
	public Transform Pfeil_L;
	public Transform Pfeil_R;
	public GameObject SZ_L;
	public GameObject SZ_R;
	public float Abweichung;
	public float Abweichung_max;
	public float Factor;
	public float Pos_Factor;
	public float Limit;

	// Update is called once per frame
	public void Update () {
		
		Zugpunkt_Off = transform.position - AchsMitte.position;
		
		// The z offset is clamped to ±Abweichung_max and keeps its sign. With a maximum of 0.5, z
		// = −0.8 gives 0.5·(−0.8)/0.8 = −0.5.
		if (Mathf.Abs(Zugpunkt_Off.z) <= Abweichung_max)
			Abweichung = Zugpunkt_Off.z;
		else	
			Abweichung = Abweichung_max * Zugpunkt_Off.z / Mathf.Abs(Zugpunkt_Off.z);
		
		Vector3 euler = Reifen.localEulerAngles;
		euler.y = Abweichung * Factor;
		Reifen.localEulerAngles = euler;
		
		//wenn unter Limit ausschalten
		
		if (Mathf.Abs(Abweichung) >= Limit){
			
			// Positive values show the left set and all others the right set. Scale x then runs
			// from Limit/Abweichung_max up to 1.
			if (Abweichung > 0){
				SZ_L.SetActiveRecursively(true);
				SZ_R.SetActiveRecursively(false);
				Vector3 scale = Seitenzug_L.localScale;
				scale.x = Mathf.Abs(Abweichung) / Abweichung_max;
				Seitenzug_L.localScale = scale;
				Vector3 position = Pfeil_L.localPosition;
				position.x = Pos_Factor*Abweichung;
				Pfeil_L.localPosition = position;
			}
			else{
				SZ_L.SetActiveRecursively(false);
				SZ_R.SetActiveRecursively(true);
				Vector3 scale = Seitenzug_R.localScale;
				scale.x = Mathf.Abs(Abweichung) / Abweichung_max;
				Seitenzug_R.localScale = scale;
				Vector3 position = Pfeil_R.localPosition;
				position.x = Pos_Factor*Abweichung;
				Pfeil_R.localPosition = position;
			}
		}
		else {
			SZ_L.SetActiveRecursively(false);
			SZ_R.SetActiveRecursively(false);
		}
	}
}
