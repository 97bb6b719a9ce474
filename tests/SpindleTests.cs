/*
 * These tests drive the spindle joints, the automatic hydraulics run, the side-pull and
 * furrow-width displays and the GUI bars, through the static turn inputs and error values the
 * scripts share, and then check hinge spring targets, limit colours and marker positions. Every
 * test resets the statics it reads, because they outlive the objects they belong to. Timing is
 * checked with Player.Run: delayed setpoint reads and the settling of the automatic run.
 */
using UnityEngine;
using Xunit;

public class SpindleTests : Scene
{
	// Anchors 1 apart, limits 0.5..2 on that scale.
	static T Joint<T>(float distance) where T : MonoBehaviour, new()
	{
		T s = Make<T>();
		// dynamic lets one helper set the same field names on Spindel1 and Spindel2, which share
		// these members but no base type in this code.
		dynamic d = s;
		d.HingeJoint1 = Make<HingeJoint>("h1");
		d.Ankerpunkt1 = Make<Transform>("a1");
		d.Ankerpunkt2 = Make<Transform>("a2");
		d.Ankerpunkt2.position = new Vector3(0, 0, distance);
		d.Spindel = Make<Transform>("spindle");
		d.Mat1 = new Material(); d.Mat2 = new Material();
		d.SpindelFaktor = 10f; d.Massstab = 1f; d.AbstandMin = 0.5f; d.AbstandMax = 2f;
		// Both turn inputs are statics, so a value left over from an earlier test would otherwise
		// turn the spindle straight away.
		MouseClicked_01.SpindelDrehen = MouseClicked_02.SpindelDrehen = 0;
		return s;
	}

	static Spindel1 Spindel1Joint(float distance)
	{
		Spindel1 s = Joint<Spindel1>(distance);
		s.HingeJoint2 = Make<HingeJoint>("h2");
		// Spindel1 also drives a second hinge, and this factor ties that hinge to the first.
		s.Spindel2Ausgleich1 = 1;
		return s;
	}

	[Fact]
	public void HeldButtonTurnsSpindleAndReleaseReadsTargets()
	{
		Spindel1 s = Spindel1Joint(1);
		Spindelverstellung turn = Button<Spindelverstellung>();
		// While the button is held, both hinges are expected to move in opposite directions and
		// the spindle mesh to rotate.
		turn.clicked = 1; turn.Drehung1 = 2; turn.image1 = Tex("turn"); turn.image2 = Tex("turn down");
		turn.arrowRight = Make<Renderer>("right").gameObject; turn.arrowLeft = Make<Renderer>("left").gameObject;
		Spindel3.Aufpassen = true;
		turn.gameObject.SendMessage("OnMouseDown");
		Player.Run(0.1f);
		// Turning by hand cancels any automatic run that is in progress.
		Assert.False(Spindel3.Aufpassen);
		Assert.True(turn.arrowRight.renderer.enabled && turn.arrowLeft.renderer.enabled);
		Assert.Equal("turn down", Shown(turn));
		Assert.True(Target(s.HingeJoint2) > 0 && Target(s.HingeJoint1) < 0);
		Assert.NotEqual(0, s.Spindel.localRotation.x);
		turn.gameObject.SendMessage("OnMouseUp");
		float held = Target(s.HingeJoint2);
		SeitenZug.Zugpunkt_Off = new Vector3(0, 0, 0.09f);
		Player.Run(0.4f);
		// After release the hinge holds its last target, and 0.4 s later the side-pull setpoint
		// has picked up the offset set after the release.
		Assert.Equal(held, Target(s.HingeJoint2));
		Assert.False(turn.arrowRight.renderer.enabled || turn.arrowLeft.renderer.enabled);
		Assert.Equal(0.09f, Spindel1.SeitenZug_Soll);
		Assert.Equal(Color.green, s.Mat1.GetColor("_Color"));
	}

	[Fact]
	public void TurningAgainDuringTheSettlingWaitStillReadsAfterTheLastTurn()
	{
		Spindel1Joint(1);
		SeitenZug.Zugpunkt_Off = Vector3.zero;
		foreach (float turn in new[] { 0.02f, 0.24f })
		{
			MouseClicked_01.SpindelDrehen = 0.01f;
			// The second turn starts after the first one's 0.1 s pause, which is still inside the
			// settling wait. Because the offset changes only after both turns, reading 0.03 shows
			// the read happened after the last turn.
			Player.Run(turn);
			MouseClicked_01.SpindelDrehen = 0;
			Player.Run(0.1f);
		}
		SeitenZug.Zugpunkt_Off = new Vector3(0, 0, 0.03f);
		Player.Run(0.3f);
		Assert.Equal(0.03f, Spindel1.SeitenZug_Soll);
	}

	[Fact]
	public void Spindel1RefusesToTurnPastALimitAndShowsIt()
	{
		// A distance of 0.4 is already below the 0.5 minimum, so turning further in (+1) is
		// refused and Mat1 turns red, while turning out (-1) is still allowed.
		Spindel1 s = Spindel1Joint(0.4f);
		MouseClicked_01.SpindelDrehen = 1;
		Player.Frame();
		Assert.Equal(0, Target(s.HingeJoint2));
		Assert.Equal((Color.red, Color.green), (s.Mat1.GetColor("_Color"), s.Mat2.GetColor("_Color")));
		MouseClicked_01.SpindelDrehen = -1;
		Player.Frame();
		Assert.Equal(-1, Target(s.HingeJoint2));
		// At 2.5 the distance is above the 2 maximum, so the target stays at -1 and the red marker
		// moves to Mat2.
		s.Ankerpunkt2.position = new Vector3(0, 0, 2.5f);
		Player.Frame();
		Assert.Equal(-1, Target(s.HingeJoint2));
		Assert.Equal((Color.green, Color.red), (s.Mat1.GetColor("_Color"), s.Mat2.GetColor("_Color")));
	}

	[Fact]
	public void Spindel2RefusesToTurnPastALimitAndShowsIt()
	{
		// Spindel2 mirrors this: starting above the maximum, it refuses -1 and accepts +1.
		Spindel2 s = Joint<Spindel2>(2.5f);
		MouseClicked_02.SpindelDrehen = -1;
		Player.Frame();
		Assert.Equal(0, Target(s.HingeJoint1));
		Assert.Equal((Color.green, Color.red), (s.Mat1.GetColor("_Color"), s.Mat2.GetColor("_Color")));
		MouseClicked_02.SpindelDrehen = 1;
		Player.Frame();
		Assert.Equal(1, Target(s.HingeJoint1));
		s.Ankerpunkt2.position = new Vector3(0, 0, 0.4f);
		Player.Frame();
		Assert.Equal(1, Target(s.HingeJoint1));
		Assert.Equal((Color.red, Color.green), (s.Mat1.GetColor("_Color"), s.Mat2.GetColor("_Color")));
	}

	static void Errors(float sidePull, float tilt)
	{
		SeitenZug.Zugpunkt_Off = new Vector3(0, 0, sidePull);
		FFB_Optimal.VFBdelta = tilt;
	}

	[Fact]
	public void AutomaticRunStepsDistanceToTargetThenStops()
	{
		Spindel3 s = Hydraulik();
		Spindel3.FaktorAbstand = 0.5f;
		Spindel3.VFB_Optimal = 0.45f;
		Errors(0, 0);
		Spindel1.SeitenZug_Soll = Spindel2.VFB_Soll = 0;
		// The run aims at FaktorAbstand 0.5 × PositionMax 10 = 5, and the VFB display shows 0.45
		// at once. Five seconds are not enough for it to settle, but fifteen are.
		s.Spindel3_go();
		Assert.Equal(0.45f, s.AB_VFB_Optimal.localScale.z);
		Player.Run(5);
		Assert.True(Spindel3.Aufpassen);
		Player.Run(10);
		Assert.False(Spindel3.Aufpassen);
		Assert.InRange(Target(s.HingeJoint3), 4.9f, 5.1f);
	}

	[Fact]
	public void RunStopsOnlyWhenAllThreeErrorsAreWithinTolerance()
	{
		Spindel3 s = Hydraulik();
		Spindel3.FaktorAbstand = 0;
		Errors(0, 0);
		Spindel1.SeitenZug_Soll = Spindel2.VFB_Soll = 0;
		s.Spindel3_go();
		Errors(0.05f, 0);
		Player.Frame();
		Assert.True(Spindel3.Aufpassen);
		// A side-pull error of 0.05 moves hinge 1 by -0.05 and hinge 2 by 1.292 times 0.05.
		Assert.Equal(-0.05f, Target(s.HingeJoint1), 5);
		Assert.Equal(1.292f * 0.05f, Target(s.HingeJoint2), 5);
		Errors(0.005f, 0.005f);
		Player.Frame();
		// A tilt error of 0.005 is still outside the tolerance while 0.002 is inside, and a
		// side-pull error of 0.005 is within it.
		Assert.True(Spindel3.Aufpassen);
		Errors(0.005f, 0.002f);
		Player.Frame();
		Assert.False(Spindel3.Aufpassen);
		float tilt = Target(s.HingeJoint1);
		Errors(0.05f, 0.05f);
		Player.Frame();
		// Once the run has stopped, new errors no longer move the hinges.
		Assert.Equal(tilt, Target(s.HingeJoint1));
	}

	[Fact]
	public void VariantRunsWithItsOwnToleranceAndSnapsOnSetINI()
	{
		Spindel3Variante v = Make<Spindel3Variante>();
		v.HingeJoint1 = Make<HingeJoint>(); v.HingeJoint2 = Make<HingeJoint>(); v.HingeJoint3 = Make<HingeJoint>();
		v.Ankerpunkt1 = Make<Transform>(); v.Ankerpunkt2 = Make<Transform>(); v.AB_VFB_Optimal = Make<Transform>();
		v.PositionMax = 10; v.SeitenZug_trim = 1;
		Spindel3Variante.FaktorAbstand = 0.5f;
		// A tilt error of 0.005 keeps Spindel3 running, but the variant is expected to stop with
		// it.
		Errors(0, 0.005f);
		Spindel1.SeitenZug_Soll = Spindel2.VFB_Soll = 0;
		v.Spindel3_go();
		Player.Run(15);
		Assert.False(v.Aufpassen);
		Assert.InRange(Target(v.HingeJoint3), 4.9f, 5.1f);
		Spindel3Variante.FaktorAbstand = 0.2f;
		// After SetINI with FaktorAbstand 0.2, a new run starts already at distance 0.2 × 10 = 2
		// and stops on its first frame.
		v.StartCoroutine(v.SetINI());
		Player.Run(0.1f);
		v.Spindel3_go();
		Player.Frame();
		Assert.False(v.Aufpassen);
		Assert.Equal(2, v.Abstand, 5);
	}

	SeitenZug SidePull()
	{
		SeitenZug z = Make<SeitenZug>();
		z.AchsMitte = Make<Transform>(); z.Reifen = Make<Transform>();
		z.Seitenzug_L = Make<Transform>(); z.Seitenzug_R = Make<Transform>();
		z.Pfeil_L = Make<Transform>(); z.Pfeil_R = Make<Transform>();
		z.SZ_L = new GameObject("left arrow"); z.SZ_R = new GameObject("right arrow");
		z.Abweichung_max = 0.1f; z.Factor = 100; z.Pos_Factor = 2; z.Limit = 0.01f;
		return z;
	}

	[Fact]
	public void SidePullSteersTyreAndShowsArrow()
	{
		SeitenZug z = SidePull();
		// With Factor 100, a side pull of 0.05 steers the tyre by 5 degrees. The bar scale is 0.05
		// / 0.1 = 0.5, and the arrow sits at 0.05 × 2 = 0.1.
		z.transform.position = new Vector3(0, 0, 0.05f);
		Player.Frame();
		Assert.Equal(5, z.Reifen.localEulerAngles.y, 3);
		Assert.True(z.SZ_L.active);
		Assert.False(z.SZ_R.active);
		Assert.Equal(0.5f, z.Seitenzug_L.localScale.x, 5);
		Assert.Equal(0.1f, z.Pfeil_L.localPosition.x, 5);
	}

	[Fact]
	public void SidePullClampedAndHiddenUnderLimit()
	{
		SeitenZug z = SidePull();
		// -0.3 is clamped to -0.1 before use: -10 degrees reads as 350, with full scale 1 and the
		// arrow at -0.2.
		z.transform.position = new Vector3(0, 0, -0.3f);
		Player.Frame();
		Assert.Equal(350, z.Reifen.localEulerAngles.y, 3);
		Assert.True(z.SZ_R.active);
		Assert.False(z.SZ_L.active);
		Assert.Equal(1, z.Seitenzug_R.localScale.x, 5);
		Assert.Equal(-0.2f, z.Pfeil_R.localPosition.x, 5);
		// 0.005 is below Limit 0.01, so both arrows are hidden.
		z.transform.position = new Vector3(0, 0, 0.005f);
		Player.Frame();
		Assert.False(z.SZ_L.active || z.SZ_R.active);
	}

	[Fact]
	public void FurrowWidthDisplayShowsWithinOrOutside()
	{
		FFB_Optimal f = Make<FFB_Optimal>();
		f.VFB_Reference = Make<Transform>();
		f.VFB_Display = Make<Renderer>();
		f.materials = new[] { new Material { name = "outside" }, new Material { name = "within" } };
		f.VFB_delta_max = 0.01f;
		f.transform.localScale = new Vector3(1, 1, 0.45f);
		// The reference lies 0.005 away from the 0.45 scale, within VFB_delta_max 0.01, so
		// materials[1] is shown and VFBdelta becomes 0.005.
		f.VFB_Reference.position = new Vector3(0, 0, -0.455f);
		Player.Frame();
		Assert.Equal("within", f.VFB_Display.sharedMaterial.name);
		Assert.Equal(0.005f, FFB_Optimal.VFBdelta, 5);
		f.VFB_Reference.position = new Vector3(0, 0, 0.5f);
		Player.Frame();
		Assert.Equal("outside", f.VFB_Display.sharedMaterial.name);
	}

	[Fact]
	public void PointerAngleLinearInBladeAngle()
	{
		AB__Anzeige p = Make<AB__Anzeige>();
		p.Schar = new GameObject("blade");
		p.Offset = 30; p.Factor = 2;
		p.Schar.transform.localEulerAngles = new Vector3(20, 0, 0);
		Player.Frame();
		Assert.Equal(20, p.transform.localEulerAngles.z, 3);
	}

	[Fact]
	public void SpindleBarPlacesMarkerAndEasesWhileTurning()
	{
		// The ends are at 100 and 300 on a 0..10 scale, so Abstand1 5 puts the marker centre at
		// 200.
		SpindelAnzeige bar = Bar<SpindelAnzeige>(100, 300);
		bar.Zugpunkt = true;
		Spindel1.Abstand1 = 5;
		MouseClicked_01.SpindelDrehen = 0;
		Player.Run(1.1f);
		Assert.Equal(200, bar.guiTexture.pixelInset.center.x, 3);
		Spindel1.Abstand1 = 20;
		// While the spindle is not being turned, the out-of-range 20 leaves the marker where it
		// is.
		Player.Run(1);
		Assert.Equal(200, bar.guiTexture.pixelInset.center.x, 3);
		MouseClicked_01.SpindelDrehen = 1;
		Player.Frame();
		// Once turning starts, the marker eases part of the way toward 280 in one frame and gets
		// there after two more seconds.
		Assert.InRange(bar.guiTexture.pixelInset.center.x, 200.1f, 279);
		Player.Run(2);
		Assert.Equal(280, bar.guiTexture.pixelInset.center.x, 3);
	}

	[Fact]
	public void ZoomBarClampsAndTabletBarUsesLocalPositions()
	{
		SpindelAnzeigeZoom zoom = Bar<SpindelAnzeigeZoom>(100, 300);
		zoom.CamZoom = true;
		ButtonCamControl.Zoom_pos = -3;
		SpindelAnzeige tablet = Bar<SpindelAnzeige>(0, 0);
		// The tablet bar ignores pixel insets and places itself between the local positions of its
		// ends.
		tablet.Tablet = true; tablet.Tablet_limit = 0.1f;
		tablet.Left.localPosition = new Vector3(-1, 0, 0);
		tablet.Right.localPosition = new Vector3(1, 0, 0);
		Spindel2.Abstand2 = 50;
		Player.Run(3);
		Assert.Equal(120, zoom.guiTexture.pixelInset.center.y, 3);
		Near(new Vector3(0.9f, 0.125f, 0.9f), tablet.transform.localPosition);
	}
}
