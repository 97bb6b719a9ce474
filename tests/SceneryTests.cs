/*
 * Each test builds a few follower, aimer or display scripts on an empty scene, drives them through
 * Player frames, timed runs, clicks or key taps, and checks transforms, material offsets, light
 * settings, files or GUI text. The expected values come from the chosen inputs by plain
 * arithmetic, which the comments below trace.
 */
using System;
using System.Buffers.Binary;
using System.IO;
using UnityEngine;
using Xunit;

public class SceneryTests : Scene
{
	[Fact]
	public void FollowersTakeTheReferencePose()
	{
		// Only the right target is moved; the left one stays at the origin, so the midpoint the
		// interpolator must reach is (2,0,0).
		Transform r = Make<Transform>("ref"), left = Make<Transform>("L"), right = Make<Transform>("R");
		r.position = new Vector3(1, 2, 3);
		r.eulerAngles = new Vector3(0, 90, 0);
		right.position = new Vector3(4, 0, 0);
		CopyMatrix matrix = Make<CopyMatrix>(); matrix.Ref = r;
		CopyPosition position = Make<CopyPosition>(); position.Ref = r;
		CopyRotation rotation = Make<CopyRotation>(); rotation.Ref = r;
		FollowTransform follow = Make<FollowTransform>(); follow.targetTransform = r; follow.faceForward = true;
		InterpolatePosition middle = Make<InterpolatePosition>(); middle.Target_L = left; middle.Target_R = right;
		// The Acker object gets a parent so that the test can check a local position against a
		// world reference.
		SetAcker acker = Make<SetAcker>("acker", Make<Transform>("field"));
		acker.Ref_pos = r; acker.Ref_euler = r; acker.Euler = Make<Transform>(); acker.xTrans = 0.5f; acker.yTrans = -1;
		// With the parent at z 1 and the reference at z 3, the expected local z is 3 - 1 = 2. The
		// x and y come straight from xTrans 0.5 and yTrans -1.
		acker.transform.parent.position = new Vector3(0, 0, 1);
		Player.Frame();
		Near(r.position, matrix.transform.position);
		Near(r.eulerAngles, matrix.transform.eulerAngles);
		Near(r.position, position.transform.position);
		// The position follower must leave rotation alone, and the rotation follower must leave
		// position alone, so each keeps the zero it started with.
		Near(Vector3.zero, position.transform.eulerAngles);
		Near(r.eulerAngles, rotation.transform.eulerAngles);
		Near(Vector3.zero, rotation.transform.position);
		Near(r.position, follow.transform.position);
		Near(r.forward, follow.transform.forward);
		Near(new Vector3(2, 0, 0), middle.transform.position);
		Near(r.eulerAngles, acker.Euler.eulerAngles);
		Near(new Vector3(0.5f, -1, 2), acker.transform.localPosition);
	}

	[Fact]
	public void AimersFaceTheReferenceAndMeasureIt()
	{
		Transform r = Make<Transform>("ref");
		// A reference at (0,3,4) lies 5 away from the origin, so the unit direction to it is
		// (0,0.6,0.8).
		r.position = new Vector3(0, 3, 4);
		LookAt1 one = Make<LookAt1>(); one.Ref = r;
		LookAt2 ground = Make<LookAt2>(); ground.Ref = r; ground.Neutral = Make<Transform>("neutral");
		LookAt_plus_Scale scale = Make<LookAt_plus_Scale>(); scale.Ref = r;
		Player.Frame();
		Near(new Vector3(0, 0.6f, 0.8f), one.transform.forward);
		Assert.Equal(5, one.Dist, 4);
		// The ground aimer points straight forward while the distance it reports is still the full
		// 5, so the height of the reference only drops out of the facing.
		Near(Vector3.forward, ground.transform.forward);
		Assert.Equal(5, ground.Dist, 4);
		Near(new Vector3(0, 0.6f, 0.8f), scale.transform.forward);
		// The z scale of 2.5 is half of the distance 5.
		Assert.Equal(2.5f, scale.transform.localScale.z, 4);
	}

	[Fact]
	public void SpinsEveryPhysicsStep()
	{
		Rotation spin = Make<Rotation>();
		spin.axis = Vector3.up;
		// 50 steps of π/100 radians give π/2, which is the 90 degrees expected after one second.
		spin.Speed = (float)Math.PI / 100;
		Player.Run(1);
		Assert.Equal(90, spin.transform.localEulerAngles.y, 2);
	}

	[Fact]
	public void TextureOffsetsFollowTime()
	{
		TextureScrolling t = Make<TextureScrolling>();
		Renderer r = t.gameObject.AddComponent<Renderer>();
		r.sharedMaterial = new Material();
		t.scrollSpeed_y = 0.2f;
		Player.Run(1);
		// After one second the main texture is expected at x -0.1 even though only the y speed is
		// set, while the bump map moves by the full y speed of 0.2.
		Assert.Equal(-0.1f, r.sharedMaterial.GetTextureOffset("_MainTex").x, 4);
		Assert.Equal(0.2f, r.sharedMaterial.GetTextureOffset("_BumpMap").y, 4);
	}

	[Fact]
	public void ShadowTypeSetAtStart()
	{
		Show_Shadow s = Make<Show_Shadow>();
		Light light = s.gameObject.AddComponent<Light>();
		s.ShadowType = LightShadows.Soft;
		Player.Frame();
		Assert.Equal(LightShadows.Soft, light.shadows);
	}

	[Fact]
	public void ScreenshotAtTwiceScreenSizeNeverOverwrites()
	{
		string home = Directory.GetCurrentDirectory();
		// The screenshots go into a fresh temporary folder, and the finally block restores the
		// working directory for the tests that follow.
		Directory.SetCurrentDirectory(Directory.CreateTempSubdirectory().FullName);
		try
		{
			// A file that already exists under the first name must survive, so the first new shot
			// has to take the next free number.
			File.WriteAllText("screenshot1.png", "earlier");
			Make<TakeScreenShot>();
			Screen.SetResolution(300, 200, false);
			Tap("f9");
			Assert.Equal("earlier", File.ReadAllText("screenshot1.png"));
			byte[] png = File.ReadAllBytes("screenshot2.png");
			// In a PNG the width and height are the big-endian 32-bit integers at bytes 16 and 20,
			// and 600x400 is twice the 300x200 screen.
			Assert.Equal((600, 400), (BinaryPrimitives.ReadInt32BigEndian(png.AsSpan(16)), BinaryPrimitives.ReadInt32BigEndian(png.AsSpan(20))));
			Tap("f9");
			Assert.True(File.Exists("screenshot3.png"));
		}
		finally { Directory.SetCurrentDirectory(home); }
	}

	[Fact]
	public void FrameStatisticsOncePerSecond()
	{
		_Debug_FrameRate_ETC d = Make<_Debug_FrameRate_ETC>();
		GUIText text = d.gameObject.AddComponent<GUIText>();
		// The stats count only active meshes, from filters and skinned renderers alike: 4 + 3 = 7
		// vertices and 6/3 + 3/3 = 3 triangles. The empty filter and the inactive one add nothing.
		Make<MeshFilter>().sharedMesh = new Mesh { vertexCount = 4, triangles = new int[6] };
		Make<SkinnedMeshRenderer>().sharedMesh = new Mesh { vertexCount = 3, triangles = new int[3] };
		Make<MeshFilter>();
		MeshFilter hidden = Make<MeshFilter>();
		hidden.sharedMesh = new Mesh { vertexCount = 100, triangles = new int[300] };
		hidden.gameObject.SetActive(false);
		// Before the first full second no text has been written, and after 2.1 s in total exactly
		// one report with 50 frames is expected.
		Player.Run(0.9f);
		Assert.Null(text.text);
		Player.Run(1.2f);
		Assert.Equal("Frame Rate: 50\nVertex count: 7\nTriangle count: 3", text.text);
	}

	[Fact]
	public void ClicksSwitchObjectsOffAndOn()
	{
		_Debug_Performance p = Make<_Debug_Performance>();
		p.ToDeactivate = new[] { new GameObject("a"), new GameObject("b") };
		// Each click toggles every listed object, so the first click switches both off and the
		// second switches both back on.
		Click(p);
		Assert.False(p.ToDeactivate[0].active || p.ToDeactivate[1].active);
		Click(p);
		Assert.True(p.ToDeactivate[0].active && p.ToDeactivate[1].active);
	}
}
