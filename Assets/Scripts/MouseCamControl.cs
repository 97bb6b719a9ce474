/*
 * Orbit camera around a movable target, driven by the mouse each frame. The target first looks at
 * the camera, and the camera is briefly parented to it, so local coordinates become relative to
 * the target. The scroll wheel changes the static distance, and the right button shifts the local
 * x/y offset. Space or the middle button moves the target itself. Local z is then set to the
 * distance, the old parent is restored, the camera looks back at the target, and its world height
 * is kept at or above limit_y.
 */
using UnityEngine;

[System.Serializable]
public class MouseCamControl : MonoBehaviour {
	
	public Transform target;
	private Transform target_parent;
	
	[System.NonSerialized]
	public static float distance = 6.0f;
	
	public float distance_min;
	public float distance_max;
	
	public float limit_y;
	public float limit_rot_x;
	
	public float rot_x;
	
	public float Speed_mouse_x;
	
	public Vector3 Speed;
	public Vector3 Speed_Target;
	
	public bool mousew;
	
	private float x, y;
	
	public void Update () {
		
		rot_x = transform.eulerAngles.x;
		
		target.LookAt( transform );
		
		target_parent = this.transform.parent;
		transform.parent = target;
		
		if (Input.GetAxis("Mouse ScrollWheel") < 0) {
			// Checked before the step, so distance can exceed a limit by one Speed.z: a distance
			// of 6, a maximum of 6 and a step of 0.5 give 6.5.
			if (distance <= distance_max) {
				distance = distance + Speed.z;
				mousew = true;
			}
		} else if (Input.GetAxis("Mouse ScrollWheel") > 0) {
		 		if (distance >= distance_min) {
					distance = distance - Speed.z;
					mousew = true;
				}
		} else {
			mousew = false;
		}
		
		Vector3 position;
		if (Input.GetMouseButton(1)) {
			x = Input.GetAxis("Mouse X") * Speed.x *0.02f;
			y = Input.GetAxis("Mouse Y") * Speed.y *0.02f;
			
			position = transform.localPosition;
			// Near the upper tilt limit the horizontal step uses Speed_mouse_x. Beyond limit_rot_x
			// the vertical step flips direction and doubles. rot_x reads 0..360, so limit_rot_x
			// uses that range.
			if (rot_x <= limit_rot_x - 5) {
				position.x = transform.localPosition.x + x;
			} else {
				position.x = transform.localPosition.x + Speed_mouse_x*x;
			}
			transform.localPosition = position;
			
			position = transform.localPosition;
			if (rot_x <= limit_rot_x) {
				position.y = transform.localPosition.y - y;
			} else {
				position.y = transform.localPosition.y + 2 * y;
			}
			transform.localPosition = position;
		}
	
		// Leertaste oder mittlere Maustaste für Direktion des Fadenkreuzes (Target)
		
		if (Input.GetKey("space") || Input.GetMouseButton(2)) {
			x = Input.GetAxis("Mouse X") * Speed_Target.x *0.02f;
			y = Input.GetAxis("Mouse Y") * Speed_Target.y *0.02f;
			target.Translate(x * Vector3.right * Time.deltaTime);
			target.Translate(y * Vector3.up * Time.deltaTime);
		}
		

		position = transform.localPosition;
		position.z = distance;
		transform.localPosition = position;
		transform.parent = target_parent;
		transform.LookAt ( target );
		
		if (transform.position.y < limit_y ) {
			position = transform.position;
			position.y = limit_y;
			transform.position = position;
		}
	
	
	}

}
