using UnityEngine;
using Xunit;

public class CameraTests : Scene
{
	readonly Transform heading = Make<Transform>("heading");
	readonly Transform pitch;
	readonly ButtonCamControl control;

	public CameraTests()
	{
		pitch = Make<Transform>("pitch", heading);
		control = Make<ButtonCamControl>("cam", pitch);
		control.Heading = heading; control.Pitch = pitch;
		control.Zoom_min = 1; control.Zoom_max = 3; control.Pitch_max = 60; control.SmoothTime = 0.1f;
		control.transform.localPosition = new Vector3(0, 2, 0);
		// Move and Twist are static, so they would carry over between tests; xUnit builds a fresh
		// instance, and so runs this reset, for every test.
		ButtonCamControl.Move = ButtonCamControl.Twist = Vector3.zero;
	}

	ButtonCam Button(Vector3 move, Vector3 twist)
	{
		ButtonCam b = Make<ButtonCam>();
		b.Move = move; b.Twist = twist;
		b.Back = Button<Transform>("back").gameObject;
		b.Used = Tex("used"); b.Default = Tex("default");
		return b;
	}

	[Fact]
	public void HeldButtonMovesCameraThatEasesToAStop()
	{
		ButtonCam forward = Button(new Vector3(0, 0, 1), Vector3.zero);
		// Only OnMouseDown is sent here, so the button stays held through the next 50 frames until
		// OnMouseUp below.
		forward.gameObject.SendMessage("OnMouseDown");
		Assert.Equal("used", Shown(forward.Back.transform));
		Player.Run(1);
		float held = heading.position.z;
		Assert.InRange(held, 0.7f, 1);
		forward.gameObject.SendMessage("OnMouseUp");
		Assert.Equal("default", Shown(forward.Back.transform));
		Player.Run(1);
		float eased = heading.position.z;
		// After release the heading keeps gliding a little, and then the third second shows no
		// change to three decimals.
		Assert.InRange(eased - held, 0.01f, 0.2f);
		Player.Run(1);
		Assert.Equal(eased, heading.position.z, 3);
	}

	[Fact]
	public void ZoomAndPitchStayWithinLimits()
	{
		Button(new Vector3(0, 10, 0), new Vector3(5, 1, 0)).gameObject.SendMessage("OnMouseDown");
		Player.Run(2);
		Assert.Equal((3f, 3f), (control.transform.localPosition.y, ButtonCamControl.Zoom_pos));
		Assert.Equal(60, pitch.localEulerAngles.x, 2);
		Assert.Equal((0f, 0f), (pitch.localEulerAngles.y, pitch.localEulerAngles.z));
		Assert.NotEqual(0, heading.localRotation.y);
	}

	[Fact]
	public void MouseZoomsOrbitsAndMovesTarget()
	{
		Transform target = Make<Transform>("target");
		MouseCamControl m = Make<MouseCamControl>();
		m.target = target; m.distance_min = 4; m.distance_max = 8; m.limit_y = 0.5f; m.limit_rot_x = 80;
		m.Speed = new Vector3(1, 1, 1); m.Speed_Target = new Vector3(50, 0, 0);
		m.transform.position = new Vector3(0, 2, -6);
		MouseCamControl.distance = 6;
		Player.Axis("Mouse ScrollWheel", 1);
		Player.Run(0.2f);
		// The expected 3 and 9 lie one unit past distance_min 4 and distance_max 8.
		Assert.Equal(3, MouseCamControl.distance);
		Assert.Equal(3, (m.transform.position - target.position).magnitude, 3);
		Player.Axis("Mouse ScrollWheel", -1);
		Player.Run(0.2f);
		Assert.Equal(9, MouseCamControl.distance);
		Player.Axis("Mouse ScrollWheel", 0);
		Player.Axis("Mouse Y", 50);
		// With mouse button 1 held and Mouse Y at 50, the camera's height is expected to drop from
		// 2 to limit_y.
		Player.MouseButton(1, true);
		Player.Run(1);
		Assert.Equal(0.5f, m.transform.position.y, 3);
		Player.MouseButton(1, false);
		Player.Axis("Mouse X", 10);
		Player.Key("space", true);
		Player.Frame();
		Assert.NotEqual(0, target.position.x);
	}

	[Fact]
	public void ResetViewRestoresStartPose()
	{
		Start_Ansicht s = Button<Start_Ansicht>();
		s.Cam = control.transform; s.Pitch = pitch; s.Heading = heading;
		s.image1 = Tex("view"); s.image2 = Tex("view down");
		heading.localPosition = new Vector3(1, 0, 0);
		// Disabling control keeps its updates from moving the camera. The one Frame runs Start on
		// live behaviours, and the pose set before it is what the click must restore.
		control.enabled = false;
		Player.Frame();
		heading.localPosition = new Vector3(5, 5, 5);
		heading.localEulerAngles = new Vector3(0, 40, 0);
		pitch.localEulerAngles = new Vector3(30, 0, 0);
		s.Cam.localPosition = new Vector3(0, 9, 0);
		Click(s);
		Near(new Vector3(1, 0, 0), heading.localPosition);
		Near(Vector3.zero, heading.localEulerAngles);
		Near(Vector3.zero, pitch.localEulerAngles);
		Near(new Vector3(0, 2, 0), s.Cam.localPosition);
		Assert.Equal("view", Shown(s));
	}

	[Fact]
	public void PictureInPictureTogglesAndFollowsScreenSize()
	{
		PiP_Cam p = Make<PiP_Cam>();
		p.PipCam = Make<Camera>().gameObject; p.PipCam.SetActive(false);
		p.PiP_Frame = new GameObject("frame"); p.PiP_Frame.SetActive(false);
		p.Bubble = Button<Transform>("bubble").gameObject;
		Transform[] pieces = new Transform[8];
		for (int i = 0; i < 8; i++) pieces[i] = Button<Transform>("piece" + i, p.PiP_Frame.transform);
		p.PiP_Edge1 = pieces[0]; p.PiP_Edge2 = pieces[1]; p.PiP_Edge3 = pieces[2]; p.PiP_Edge4 = pieces[3];
		p.PiP_Connect1 = pieces[4]; p.PiP_Connect2 = pieces[5]; p.PiP_Connect3 = pieces[6]; p.PiP_Connect4 = pieces[7];
		p.RelativeWidth = 0.25f; p.Ratio = 1.5f; p.PosFromRight = 10; p.PosFromUp = 10;
		// At 800x600 the expected rect works out as x = 1 − 0.25 − 10/800 = 0.7375, height = 800 ·
		// 0.25 / 1.5 / 600 ≈ 0.2222, and y = 1 − 0.2222 − 10/600 ≈ 0.7611.
		Screen.SetResolution(800, 600, false);
		Click(p);
		Assert.True(p.PipCam.active && p.PiP_Frame.active && pieces[7].gameObject.active);
		Assert.Equal(56, p.Bubble.guiTexture.pixelInset.x);
		Rect view = p.PipCam.camera.rect;
		Assert.Equal((0.7375f, 0.25f), (view.x, view.width));
		Assert.Equal(0.7611f, view.y, 4);
		Assert.Equal(0.2222f, view.height, 4);
		Assert.Equal((-217f, -19f), (pieces[0].guiTexture.pixelInset.x, pieces[0].guiTexture.pixelInset.y));
		Assert.Equal((-202f, 182f), (pieces[4].guiTexture.pixelInset.x, pieces[4].guiTexture.pixelInset.width));
		Screen.SetResolution(1600, 1200, false);
		// Piece 0 is expected 200 px further left, at −417 against −217, as the PiP width, 0.25 of
		// the screen width, grows from 200 to 400 px.
		Player.Frame();
		Assert.Equal(-417, pieces[0].guiTexture.pixelInset.x);
		Click(p);
		Assert.False(p.PipCam.active || p.PiP_Frame.active);
		Assert.Equal(24, p.Bubble.guiTexture.pixelInset.x);
	}

	[Fact]
	public void KeysMoveWithinMinAndMax()
	{
		SetPositionByKeys k = Make<SetPositionByKeys>();
		k.Max = 0.01f; k.Min = -0.01f;
		Player.Key("q", true);
		Player.Run(0.2f);
		// These are ten frames with q held, and the range allows z to end slightly past Max.
		Assert.InRange(k.transform.position.z, 0.01f, 0.0126f);
		Player.Key("q", false);
		Player.Key("a", true);
		Player.Run(0.4f);
		Assert.InRange(k.transform.position.z, -0.0126f, -0.01f);
	}
}
