/*
 * These tests assemble the tractor, lower-link, spacing, scenario and hydraulics setup from radio
 * buttons and shared statics, click through choices, and then check scales, wheel sets, hinge
 * spring targets, bubble positions and the statics the scripts exchange. The fields hold objects
 * that several buttons must point to, such as one wheel set, chassis, Acker and radio parent. The
 * spacing and scenario helpers link buttons to one hydraulics object, so a click can reach hinges
 * and the automatic run through it.
 */
using UnityEngine;
using Xunit;

public class SetupTests : Scene
{
	/// <summary>
	/// xUnit creates a new instance for each test, so these shared objects are fresh per test but
	/// the same for every button built within one test.
	/// </summary>
	readonly GameObject[] wheels = new GameObject[8];
	readonly GameObject chassis = new GameObject("chassis"), acker = new GameObject("acker");
	readonly Transform radios = new GameObject("radios").transform;

	Traktorauswahl_first Tractor(int n, float width)
	{
		// The ??= pattern reuses the same eight wheels when a second tractor button is built, so
		// both widths switch one shared set on and off.
		for (int i = 0; i < 8; i++) wheels[i] = wheels[i] ?? new GameObject("wheel" + i);
		Traktorauswahl_first t = Button<Traktorauswahl_first>("tractor" + n, radios);
		t.button_no = n; t.Breite = width; t.Radios = radios; t.image1 = Tex("up"); t.image2 = Tex("down");
		t.Wheel_BL_w = wheels[0]; t.Wheel_BR_w = wheels[1]; t.Wheel_FL_w = wheels[2]; t.Wheel_FR_w = wheels[3];
		t.Wheel_BL_n = wheels[4]; t.Wheel_BR_n = wheels[5]; t.Wheel_FL_n = wheels[6]; t.Wheel_FR_n = wheels[7];
		t.Chassis = chassis; t.Acker = acker;
		return t;
	}

	[Fact]
	public void TractorWidthSetsWheelsChassisAndLinkLimits()
	{
		// Widths 0.4 and 0.8 give lower-link limits of ±0.2 and ±0.4, half the width each way.
		Traktorauswahl_first wide = Tractor(2, 0.8f), narrow = Tractor(1, 0.4f);
		// The chosen width's chassis scale, Acker position, wheel set (0..3 wide, 4..7 narrow) and pressed button.
		void Chosen(Traktorauswahl_first button, float chassisX, float ackerZ, int firstWheel, float halfWidth)
		{
			Click(button);
			Assert.Equal(chassisX, chassis.transform.localScale.x);
			Assert.Equal(ackerZ, acker.transform.localPosition.z, 5);
			// Exactly four wheels must be active: indices 4..7 for the narrow tractor and 0..3 for
			// the wide one.
			for (int i = 0; i < 8; i++) Assert.Equal(i >= firstWheel && i < firstWheel + 4, wheels[i].active);
			Assert.Equal((-halfWidth, halfWidth), (Unterlenker.Min, Unterlenker.Max));
			// Only the chosen radio button may show its pressed image; the other button falls back
			// to up.
			Assert.Equal((button == narrow ? "down" : "up", button == wide ? "down" : "up"), (Shown(narrow), Shown(wide)));
		}
		Chosen(narrow, 0.8919f, 0.2727347f, 4, 0.2f);
		Chosen(wide, 1f, 0.18525f, 0, 0.4f);
	}

	[Fact]
	public void LowerLinkClampedToTractorWidthOnItsArc()
	{
		// Choosing the 0.4 tractor first sets the lower-link limits to ±0.2, and the link then has
		// to stay within them.
		Click(Tractor(1, 0.4f));
		Unterlenker u = Make<Unterlenker>();
		u.GetPflugDir = Make<Transform>("plough");
		u.GetPflugDir.eulerAngles = new Vector3(0, 60, 0);
		u.Factor_Dir = 1; u.Ackerschiene = 1; u.Drehfaktor = 0.5f;
		Player.Frame();
		// The plough angle alone would push the link past its limit, so z is held at 0.2 on a unit
		// arc, which makes x = 1 - sqrt(1 - 0.2²) = 1 - sqrt(0.96).
		Near(new Vector3(1 - Mathf.Sqrt(0.96f), 0, 0.2f), u.transform.position);
		Assert.Equal(0.0995f, u.transform.rotation.y, 4);
		u.GetPflugDir.eulerAngles = new Vector3(0, -60, 0);
		Player.Frame();
		// Turning the plough the other way clamps the link to the opposite limit, -0.2.
		Assert.Equal(-0.2f, u.transform.position.z, 5);
	}

	[Fact]
	public void TestDummyClampsAroundItsStartAndWarns()
	{
		Unterlenker_Test t = Make<Unterlenker_Test>();
		t.UL_R = Make<Transform>(); t.UL_L = Make<Transform>(); t.UL_Ref = Make<Transform>();
		t.UL_L_Ref = Make<Transform>(); t.UL_R_Ref = Make<Transform>(); t.GetPflugDir = Make<Transform>();
		t.GetPflugDir.eulerAngles = new Vector3(0, 60, 0);
		t.Auslenkung_max = 0.2f; t.Faktor = 1; t.Drehfaktor = 1;
		// The warning is expected only on the second frame, after the deflection has gone past the
		// 0.2 limit; at that point -0.8 is recorded.
		Player.Frame();
		Assert.False(t.Warnung);
		Player.Frame();
		Assert.True(t.Warnung);
		Assert.Equal(-0.8f, t.Auslenkung, 5);
	}

	AB_Switcher Switcher(Spindel3 s3)
	{
		AB_Switcher sw = Button<AB_Switcher>("switch");
		// AB and VFB are indexed by step number 1..3, with index 0 unused, while the bubble tables
		// are indexed from 0. Step 3, for example, reads AB 0.8, VFB 0.5 and bubble x 30.
		sw.AB = new[] { 0, 0.2f, 0.4f, 0.8f };
		sw.VFB = new[] { 0, 0.3f, 0.45f, 0.5f };
		sw.Bubbles = new float[] { 10, 20, 30 };
		sw.Bubbles_Tablet = new[] { -1f, 0, 1 };
		sw.AB_Hydraulik = s3.gameObject;
		return sw;
	}

	szenario_first Scenario(int n, HingeJoint[] hinges, Transform parent)
	{
		szenario_first s = Button<szenario_first>("scenario" + n, parent);
		s.button_no = n; s.Radios = parent; s.image1 = Tex("up"); s.image2 = Tex("down");
		s.Hinge1 = hinges[0]; s.Hinge2 = hinges[1]; s.Hinge3 = hinges[2];
		// The hinge targets scale with the scenario number, so each spacing step selects a
		// different entry. Scenario 1 at index 2 gives 30, -30 and 3.
		s.PosHinge1 = new float[] { 10 * n, 20 * n, 30 * n };
		s.PosHinge2 = new float[] { -10 * n, -20 * n, -30 * n };
		s.PosHinge3 = new float[] { n, 2 * n, 3 * n };
		s.Gelenk1 = Disabled<Spindel1>(); s.Gelenk2 = Disabled<Spindel2>();
		return s;
	}

	/// <summary>
	/// The joint scripts are there only as references for the buttons, so disabling them keeps them
	/// from running their own updates.
	/// </summary>
	static GameObject Disabled<T>() where T : MonoBehaviour, new()
	{
		T t = Make<T>();
		t.enabled = false;
		return t.gameObject;
	}

	[Fact]
	public void FirstSpacingChoiceSetsEverythingForIt()
	{
		Spindel3 s3 = Hydraulik();
		AB_Switcher sw = Switcher(s3);
		Transform scenarios = new GameObject("scenarios").transform;
		szenario_first scenario = Scenario(1, new[] { s3.HingeJoint1, s3.HingeJoint2, Make<HingeJoint>() }, scenarios);
		AB_Verstellung_first Spacing(int n, float ab)
		{
			AB_Verstellung_first b = Button<AB_Verstellung_first>("spacing" + n, radios);
			b.button_no = n; b.AB = ab; b.VFB = 0.5f; b.image1 = Tex("up"); b.image2 = Tex("down");
			b.Radios = radios; b.AB_Schalter = sw.transform; b.Szenario_Schalter = scenarios;
			b.AB_Hydraulik = s3.gameObject; b.Gelenk1 = Disabled<Spindel1>(); b.Gelenk2 = Disabled<Spindel2>();
			return b;
		}
		AB_Verstellung_first narrow = Spacing(1, 0.2f), wide = Spacing(3, 0.8f);
		// The side-pull offset is zero while the scenario settles, so a later non-zero reading can
		// only come from the spacing click.
		SeitenZug.Zugpunkt_Off = Vector3.zero;
		Click(scenario);
		Player.Run(0.6f);
		SeitenZug.Zugpunkt_Off = new Vector3(0, 0, 0.05f);
		FFB_Optimal.VFBdelta = 0.02f;
		Click(wide);
		// Button 3 loads AB[3] 0.8 and VFB[3] 0.5 into the hydraulics statics and becomes the
		// switcher's current step.
		Assert.Equal((0.8f, 0.5f), (Spindel3.FaktorAbstand, Spindel3.VFB_Optimal));
		Assert.Equal(3, AB_Switcher.button_no);
		Assert.Equal(("up", "down"), (Shown(narrow), Shown(wide)));
		Assert.Equal(30, sw.guiTexture.pixelInset.x);
		// Scenario 1 is re-applied for step 3 and picks PosHinge index 2: 30 and -30.
		Assert.Equal((30f, -30f), (Target(s3.HingeJoint1), Target(s3.HingeJoint2)));
		Player.Run(0.2f);
		// The distance target 8 is FaktorAbstand 0.8 times PositionMax 10, and it is reached
		// within 0.2 s.
		Assert.Equal(8, Target(s3.HingeJoint3), 3);
		// The side-pull and furrow-width setpoints are read only after a delay, so at 0.2 s the
		// new 0.05 must not be there yet, while by 0.6 s both 0.05 and 0.02 are.
		Assert.NotEqual(0.05f, Spindel1.SeitenZug_Soll);
		Player.Run(0.4f);
		Assert.Equal((0.05f, 0.02f), (Spindel1.SeitenZug_Soll, Spindel2.VFB_Soll));
	}

	[Fact]
	public void SpacingStepMovesBubbleAndStartsAutomaticRun()
	{
		Spindel3 s3 = Hydraulik();
		AB_Verstellung plus = Button<AB_Verstellung>();
		plus.AB_Schalter = Switcher(s3).transform; plus.button_id = 1; plus.image1 = Tex("+"); plus.image2 = Tex("+ down");
		// From step 2, the + button (button_id 1) moves to step 3, so the test expects AB 0.8, VFB
		// 0.5, bubble x 30 and an automatic run that has started.
		AB_Switcher.button_no = 2;
		Click(plus);
		Assert.Equal((0.8f, 0.5f), (Spindel3.FaktorAbstand, Spindel3.VFB_Optimal));
		Assert.Equal(30, plus.AB_Schalter.guiTexture.pixelInset.x);
		Assert.True(Spindel3.Aufpassen);
		// After the mouse is released the button shows its normal image again.
		Assert.Equal("+", Shown(plus));
	}

	[Fact]
	public void StepClampedToOneAndThreeAndTabletBubble()
	{
		AB_Switcher sw = Switcher(Hydraulik());
		AB_Switcher.button_no = 3;
		// A step beyond 3 is held at 3, and three steps down from 3 stop at 1 with AB 0.2.
		sw.AB_Switch(1);
		Assert.Equal((3, 0.8f), (AB_Switcher.button_no, Spindel3.FaktorAbstand));
		sw.Tablet = true;
		for (int i = 0; i < 3; i++) sw.AB_Switch(-1);
		Assert.Equal((1, 0.2f), (AB_Switcher.button_no, Spindel3.FaktorAbstand));
		// With Tablet set, the bubble is placed by local position and no longer by pixel inset.
		Near(new Vector3(-1, 0.36f, 0.9f), sw.transform.localPosition);
	}

	[Fact]
	public void ScenarioSetsHingesForSpacingAndReadsTargets()
	{
		HingeJoint[] hinges = { Make<HingeJoint>(), Make<HingeJoint>(), Make<HingeJoint>() };
		szenario_first one = Scenario(1, hinges, radios), two = Scenario(2, hinges, radios);
		// AB_Set chooses the column of the scenario table: 1 reads 20, -20, 2 for scenario 1, and
		// 0 reads 10, -10, 1.
		bestaetigen.AB_Set = 1;
		SeitenZug.Zugpunkt_Off = new Vector3(0, 0, 0.07f);
		Click(one);
		Assert.Equal(("down", "up"), (Shown(one), Shown(two)));
		Assert.Equal((20f, -20f, 2f), (Target(hinges[0]), Target(hinges[1]), Target(hinges[2])));
		Player.Run(0.5f);
		Assert.Equal(0.07f, Spindel1.SeitenZug_Soll);
		bestaetigen.AB_Set = 0;
		// The broadcast reaches both scenario buttons, but only the pressed one re-applies its
		// targets, so the values come from scenario 1.
		radios.BroadcastMessage("SetSzenario");
		Assert.Equal((10f, -10f, 1f), (Target(hinges[0]), Target(hinges[1]), Target(hinges[2])));
	}

	[Fact]
	public void BackToStartSettings()
	{
		AB_Switcher sw = Switcher(Hydraulik());
		AB_Verstellung_first spacing = Button<AB_Verstellung_first>("spacing2", sw.transform);
		spacing.button_no = 2; spacing.image1 = Tex("up"); spacing.image2 = Tex("down");
		StartAnsicht_back back = Button<StartAnsicht_back>();
		back.Hinge1 = Make<HingeJoint>(); back.Hinge2 = Make<HingeJoint>(); back.AB_Schalter = sw.transform;
		// Both hinges start at target 5, so reading zeros afterwards shows the reset wrote them.
		back.Hinge1.spring = back.Hinge2.spring = new JointSpring { targetPosition = 5 };
		Spindel3.FaktorAbstand = 0.8f;
		// FaktorAbstand and the step are both set to values that differ from the start settings,
		// so each can be seen to be reset.
		AB_Switcher.button_no = 1;
		Click(back);
		// Going back restores step 2: AB[2] 0.4, bubble x 20 (Bubbles[1]) and the spacing 2 button
		// pressed.
		Assert.Equal(0.4f, Spindel3.FaktorAbstand);
		Assert.Equal((0f, 0f), (Target(back.Hinge1), Target(back.Hinge2)));
		Assert.Equal("down", Shown(spacing));
		Assert.Equal(20, sw.guiTexture.pixelInset.x);
		// The + step goes on from the start step 2, not from the earlier step 1.
		AB_Verstellung plus = Button<AB_Verstellung>();
		plus.AB_Schalter = sw.transform; plus.button_id = 1;
		Click(plus);
		Assert.Equal((0.8f, 30f), (Spindel3.FaktorAbstand, sw.guiTexture.pixelInset.x));
	}
}
