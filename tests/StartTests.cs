/*
 * Each test covers one front-end script: level loading, the loading animation, the language
 * buttons and the receivers they broadcast to, the confirm and help buttons, and the quit button
 * with its window size. They press those buttons through mouse messages or key taps and run Player
 * time to check images, active states, camera and bar enabling, screen size and whether the player
 * is still running. Choices spread as broadcasts from the Frontend parent to its children, so
 * every receiver is built under it.
 */
using UnityEngine;
using Xunit;

public class StartTests : Scene
{
	[Fact]
	public void LoaderLoadsLevelOne()
	{
		Rotation spin = null;
		// Level 0 holds only the starter, and level 1 makes a spinning object whose turning shows
		// that level 1 was loaded.
		Player.Levels.Add(() => Make<Starting>());
		Player.Levels.Add(() => { spin = Make<Rotation>(); spin.axis = Vector3.up; spin.Speed = 0.1f; });
		Player.Load(0);
		Player.Run(0.1f);
		// Loading level 1 replaces level 0, so no starter remains.
		Assert.Empty(Object.FindObjectsOfType(typeof(Starting)));
		Assert.NotEqual(0, spin.transform.localRotation.y);
	}

	[Fact]
	public void LoadingCyclesFourImagesUntilHidden()
	{
		Loading l = Button<Loading>();
		l.image1 = Tex("1"); l.image2 = Tex("2"); l.image3 = Tex("3"); l.image4 = Tex("4");
		Player.Frame();
		Assert.Equal("1", Shown(l));
		// Each image stays for 0.5 s, so after 2 s all four have been shown and the first is back;
		// while hidden, the animation does not advance.
		Player.Run(0.5f);
		Assert.Equal("2", Shown(l));
		Player.Run(1.5f);
		Assert.Equal("1", Shown(l));
		l.gameObject.SetActive(false);
		Player.Run(1);
		Assert.Equal("1", Shown(l));
	}

	/// <summary>
	/// Index 0 is the German list and index 1 the English one, which matches the language number a
	/// button sends.
	/// </summary>
	static Texture2D[] Lists(string kind) => new[] { Tex("de " + kind), Tex("en " + kind) };

	[Fact]
	public void LanguageChoiceReachesEveryReceiver()
	{
		Transform front = new GameObject("Frontend").transform;
		Language_Select[] buttons = new Language_Select[2];
		for (int n = 0; n < 2; n++)
		{
			Language_Select s = buttons[n] = Button<Language_Select>("lang" + n, front);
			s.button_no = n; s.Frontend = front; s.image1 = Tex("up"); s.image2 = Tex("down");
		}
		// Button 0 starts as chosen, so after 1.1 s the label shows the German entry.
		buttons[0].clicked = true;
		Language_Receive label = Button<Language_Receive>("label", front);
		label.texture_list = Lists("label");
		bestaetigen ok = Button<bestaetigen>("ok", front);
		ok.Set_bg = false;
		ok.texture1_list = Lists("ok"); ok.texture2_list = Lists("ok hover"); ok.texture3_list = Lists("ok down");
		Player.Run(1.1f);
		Assert.Equal("de label", Shown(label));
		// A click on button 1 broadcasts language 1 to every child of the Frontend, switches the
		// images of both buttons and clears the other button's flag.
		Click(buttons[1]);
		Assert.Equal("en label", Shown(label));
		Assert.Equal("en ok", Shown(ok));
		Assert.True(buttons[1].clicked);
		Assert.False(buttons[0].clicked);
		Assert.Equal("up", Shown(buttons[0]));
		Assert.Equal("down", Shown(buttons[1]));
	}

	[Fact]
	public void ConfirmHidesFrontEndAndStartsTrainer()
	{
		GameObject front = new GameObject("Frontend"), help = new GameObject("Hilfe");
		bestaetigen ok = Button<bestaetigen>("ok", front.transform);
		ok.image1 = Tex("ok"); ok.image2 = Tex("ok hover"); ok.image3 = Tex("ok down");
		ok.Frontend = front; ok.Hilfe = help;
		ok.START_bg = Button<Transform>("bg").gameObject;
		ok.PiP = Make<Camera>();
		ok.PiP.enabled = false;
		SpindelAnzeige bar1 = Bar<SpindelAnzeige>(0, 0), bar2 = Bar<SpindelAnzeige>(0, 0);
		bar1.enabled = bar2.enabled = false;
		ok.Bubble1 = bar1.gameObject; ok.Bubble2 = bar2.gameObject;
		Quit_App.GoFull = false;
		Player.Frame();
		// At start the background's alpha is 255.
		Assert.Equal(255, ok.START_bg.guiTexture.color.a);
		ok.gameObject.SendMessage("OnMouseEnter");
		Assert.Equal("ok hover", Shown(ok));
		ok.gameObject.SendMessage("OnMouseDown");
		Assert.Equal("ok down", Shown(ok));
		// The front end stays visible for about a second after the press and is gone by 2.1 s,
		// when the PiP camera, full-screen permission and both bars are enabled.
		Player.Run(0.9f);
		Assert.True(front.active);
		Player.Run(1.2f);
		Assert.False(front.active);
		Assert.False(help.active);
		Assert.True(ok.PiP.enabled);
		Assert.True(Quit_App.GoFull);
		Assert.True(bar1.enabled && bar2.enabled);
		Assert.Equal(20, bar1.L_x);
	}

	[Fact]
	public void LanguageConfirmHidesFrontEndOnRelease()
	{
		GameObject front = new GameObject("Frontend");
		Language_Confirm c = Button<Language_Confirm>("confirm", front.transform);
		c.Frontend = front;
		c.texture1_list = Lists("ok"); c.texture2_list = Lists("ok hover"); c.texture3_list = Lists("ok down");
		// The language has to arrive before any mouse event, because each image is taken from that
		// language's list.
		front.transform.BroadcastMessage("Language", 1);
		Assert.Equal("en ok", Shown(c));
		c.gameObject.SendMessage("OnMouseEnter");
		Assert.Equal("en ok hover", Shown(c));
		c.gameObject.SendMessage("OnMouseDown");
		Assert.Equal("en ok down", Shown(c));
		// Pressing alone does not hide the front end; releasing does.
		Assert.True(front.active);
		c.gameObject.SendMessage("OnMouseUp");
		Assert.False(front.active);
	}

	[Fact]
	public void HelpStopsPipAndClosingRestartsIt()
	{
		Camera pip = Make<Camera>();
		GameObject help = new GameObject("Hilfe");
		help.SetActive(false);
		StartHilfe open = Button<StartHilfe>();
		open.image1 = Tex("help"); open.image2 = Tex("help hover"); open.image3 = Tex("help down");
		open.Hilfe = help; open.PiP = pip;
		HideHilfe close = Make<HideHilfe>("close", help.transform);
		close.Hilfe = help; close.PiP = pip;
		open.gameObject.SendMessage("OnMouseEnter");
		// After the click the button returns to its hover image, because the pointer is still over
		// it.
		Click(open);
		Assert.Equal("help hover", Shown(open));
		Assert.True(help.active);
		Assert.False(pip.enabled);
		Click(close);
		Assert.False(help.active);
		Assert.True(pip.enabled);
	}

	[Fact]
	public void WindowSizeFullScreenOnceConfirmedAndQuit()
	{
		Quit_App q = Button<Quit_App>();
		q.Tablet = false;
		q.image1 = Tex("quit"); q.image2 = Tex("quit down");
		Quit_App.GoFull = false;
		Player.Frame();
		Assert.Equal((694, 463), (Screen.width, Screen.height));
		Assert.StartsWith("file://", Quit_App.DataPath);
		// F11 does nothing until the front end has set GoFull; after that, it toggles between
		// 1920x1080 and the window size.
		Tap("f11");
		Assert.Equal(694, Screen.width);
		Quit_App.GoFull = true;
		Tap("f11");
		Assert.Equal((1920, 1080), (Screen.width, Screen.height));
		Tap("f11");
		Assert.Equal((694, 463), (Screen.width, Screen.height));
		// The quit click stops the player and puts the button's first image back.
		Click(q);
		Assert.False(Player.Running);
		Assert.Equal("quit", Shown(q));
	}
}
