/*
 * At start, applies the chosen shadow type to this object's light.
 */
using UnityEngine;

public class Show_Shadow : MonoBehaviour 
{
	public LightShadows ShadowType;
	public bool ShadowOn =true;
	void Start () 
	{
		gameObject.light.shadows = ShadowType;
	}
}
