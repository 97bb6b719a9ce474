/*
 * Smoothly steers a camera rig from the static Twist and Move vectors, which ButtonCam sets while
 * a button is held and zeroes on release. Each fixed step damps every axis toward its target with
 * SmoothDamp, keeping one velocity field per axis between calls. Move.x and Move.z translate
 * Heading, and Move.y zooms this transform along local y within Zoom_min..Zoom_max. The clamped
 * height is published in Zoom_pos. Twist.y turns Heading and Twist.x tilts Pitch, and the pitch is
 * clamped and held to a pure x rotation.
 */
using UnityEngine;

[System.Serializable]
public class ButtonCamControl : MonoBehaviour {
	
	public Transform Heading;
	public Transform Pitch;
	
	[System.NonSerialized]
	public static Vector3 Twist;
	[System.NonSerialized]
	public static Vector3 Move;
	
	public float Pitch_min;
	public float Pitch_max;
	
	public float Zoom_min;
	
	public float Zoom_max;
	
	//Initialisierung der Movementvariablen
	
	private float Move_x;
	private float Move_z;
	
	private float Zoom;
	
	[System.NonSerialized]
	public static float Zoom_pos;
		
	private float Twist_x;
	public float Twist_y;
	
	//Initialisierung der  Wertegruppe für SmoothDamp
	private float Velocity_Move_x;
	private float Velocity_Move_z;
	private float Velocity_Zoom;
	
	private float Velocity_Twist_x;
	private float Velocity_Twist_y;
	
    public float SmoothTime;
    
    public void FixedUpdate () {
    	
    	// Time.deltaTime inside FixedUpdate returns the fixed timestep, so movement speed does not
    	// depend on frame rate.
    	Move_x = Mathf.SmoothDamp(Move_x, Move.x, ref Velocity_Move_x, SmoothTime);
		Heading.Translate(Vector3.right * Time.deltaTime * Move_x);
		
		Move_z = Mathf.SmoothDamp(Move_z, Move.z, ref Velocity_Move_z, SmoothTime);
		Heading.Translate(Vector3.forward * Time.deltaTime * Move_z);
		
		Zoom = Mathf.SmoothDamp(Zoom, Move.y, ref Velocity_Zoom, SmoothTime);
		Vector3 position = transform.localPosition;
		position.y += Zoom * Time.deltaTime;
		transform.localPosition = position;
		
		// Clamped after the move, so an overshoot within one step is pulled back before Zoom_pos
		// is read.
		if (transform.localPosition.y < Zoom_min) {
			position = transform.localPosition;
			position.y = Zoom_min;
			transform.localPosition = position;
    	}
    	if (transform.localPosition.y > Zoom_max) {
			position = transform.localPosition;
			position.y = Zoom_max;
			transform.localPosition = position;
    	}
    	
    	// Zoom Position in Public Static variablen übertragen
    	 Zoom_pos = transform.localPosition.y;
		
		Twist_y = Mathf.SmoothDamp(Twist_y, Twist.y, ref Velocity_Twist_y, SmoothTime);
		Quaternion headingRotation = Heading.localRotation;
		// Adds to the raw y component of the quaternion, scaled by the timestep, rather than to an
		// angle in degrees.
		headingRotation.y += Twist_y * Time.deltaTime;
		Heading.localRotation = headingRotation;
		
		Twist_x = Mathf.SmoothDamp(Twist_x, Twist.x, ref Velocity_Twist_x, SmoothTime);
		Quaternion pitchRotation = Pitch.localRotation;
		pitchRotation.x += Twist_x * Time.deltaTime;
		Pitch.localRotation = pitchRotation;
		
		Vector3 pitchAngles;
		// localEulerAngles.x reads 0..360, so Pitch_min and Pitch_max must be given in that range;
		// a tilt of -10 degrees reads as 350.
		if (Pitch.localEulerAngles.x < Pitch_min) {
			pitchAngles = Pitch.localEulerAngles;
			pitchAngles.x = Pitch_min;
			Pitch.localEulerAngles = pitchAngles;
    	}
    	if (Pitch.localEulerAngles.x > Pitch_max) {
			pitchAngles = Pitch.localEulerAngles;
			pitchAngles.x = Pitch_max;
			Pitch.localEulerAngles = pitchAngles;
    	}
    	
		// Zeroing y and z keeps any yaw or roll out of Pitch, leaving turning to Heading alone.
		pitchAngles = Pitch.localEulerAngles;
		pitchAngles.y = 0;
		Pitch.localEulerAngles = pitchAngles;
		pitchAngles = Pitch.localEulerAngles;
		pitchAngles.z = 0;
		Pitch.localEulerAngles = pitchAngles;
	 	
    }
    
    
}
