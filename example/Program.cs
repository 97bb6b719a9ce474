// The engine's part for the start page: levels 0 and 1 built in code as their scenes would be,
// then played through as a user would, printing what each button shows and what is on.
using System;
using System.Linq;
using UnityEngine;

static class Program
{
	/// <summary>
	/// Index 0 is German and index 1 English; that index becomes each button's button_no and also
	/// picks the button's art in every list PerLanguage builds.
	/// </summary>
	static readonly string[] Languages = { "German", "English" };
	static Language_Select[] languageButtons;
	static Language_Receive label;
	static bestaetigen confirm;
	static Quit_App quit;
	static GameObject frontend, help, background;
	static Camera pip;
	static SpindelAnzeige[] bars;

	// Blank placeholder art, named for what it shows.
	static Texture2D Art(string name) => new Texture2D { name = name };
	static Texture2D[] PerLanguage(string what) => Languages.Select(l => Art(what + " (" + l + ")")).ToArray();

	/// <summary>
	/// Parents the new object if asked, keeping its world pose, and gives it a GUITexture unless
	/// shown is false. It then reuses a T that is already present before adding one, so
	/// Add&lt;Transform&gt; returns the object's own transform.
	/// </summary>
	static T Add<T>(string name, Transform parent = null, bool shown = true) where T : Component, new()
	{
		GameObject g = new GameObject(name);
		if (parent) g.transform.parent = parent;
		if (shown) g.AddComponent<GUITexture>();
		return (g.GetComponent(typeof(T)) as T) ?? g.AddComponent<T>();
	}

	/// <summary>
	/// Level 1's builder, which fills every static field that Show reads.
	/// </summary>
	static void BuildStartPage()
	{
		frontend = new GameObject("Frontend");
		languageButtons = new Language_Select[2];
		for (int n = 0; n < 2; n++)
		{
			Language_Select b = languageButtons[n] = Add<Language_Select>(Languages[n] + " button", frontend.transform);
			b.button_no = n;
			b.Frontend = frontend.transform;
			b.image1 = Art(Languages[n] + " flag");
			b.image2 = Art(Languages[n] + " flag, pressed");
			b.guiTexture.texture = b.image1;
		}
		languageButtons[0].clicked = true;
		label = Add<Language_Receive>("Title", frontend.transform);
		label.texture_list = PerLanguage("title");
		label.guiTexture.texture = label.texture_list[0];
		background = Add<Transform>("Start background").gameObject;
		help = new GameObject("Hilfe");
		// The camera's object gets no GUITexture, and the camera starts disabled.
		pip = Add<Camera>("PiP camera", null, false);
		pip.enabled = false;
		bars = new SpindelAnzeige[2];
		for (int n = 0; n < 2; n++)
		{
			SpindelAnzeige bar = bars[n] = Add<SpindelAnzeige>("Spindle bar " + (n + 1));
			bar.Zugpunkt = n == 0;
			bar.Left = Add<Transform>("Spindle bar " + (n + 1) + " left end");
			bar.Right = Add<Transform>("Spindle bar " + (n + 1) + " right end");
			bar.max = 1;
			bar.enabled = false;
		}
		quit = Add<Quit_App>("Quit button");
		quit.Tablet = false;
		quit.image1 = Art("quit");
		quit.image2 = Art("quit, pressed");
		quit.guiTexture.texture = quit.image1;
		confirm = Add<bestaetigen>("Confirm button", frontend.transform);
		confirm.texture1_list = PerLanguage("confirm");
		confirm.texture2_list = PerLanguage("confirm, hover");
		confirm.texture3_list = PerLanguage("confirm, pressed");
		confirm.guiTexture.texture = confirm.texture1_list[0];
		confirm.Frontend = frontend;
		confirm.START_bg = background;
		confirm.Hilfe = help;
		confirm.Quit = quit.gameObject;
		confirm.PiP = pip;
		confirm.Bubble1 = bars[0].gameObject;
		confirm.Bubble2 = bars[1].gameObject;
	}

	static void Click(Component c)
	{
		Console.WriteLine("> click " + c.name);
		// Down and up go back to back with no frame between them; SendMessage does nothing while
		// the object or any parent is inactive.
		c.gameObject.SendMessage("OnMouseDown");
		c.gameObject.SendMessage("OnMouseUp");
	}

	static string OnOff(bool on) => on ? "on" : "off";

	static void Show(string step)
	{
		Console.WriteLine($"-- {step} (t = {Time.time:0.00} s)");
		// Every listed object was made with shown true, so each has a GUITexture; a null texture
		// prints as nothing.
		foreach (Component c in languageButtons.Concat(new Component[] { label, confirm, quit }))
			Console.WriteLine($"   {c.name,-16} shows {c.guiTexture.texture?.name ?? "nothing"}");
		Console.WriteLine($"   active: Frontend {OnOff(frontend.active)}, Hilfe {OnOff(help.active)}; enabled: PiP camera {OnOff(pip.enabled)}, "
			+ $"spindle bars {OnOff(bars[0].enabled)}/{OnOff(bars[1].enabled)}; window {Screen.width}x{Screen.height}");
	}

	static void Main()
	{
		// Levels are indexed in insertion order, so this loader is level 0 and BuildStartPage is
		// level 1.
		Player.Levels.Add(() => new GameObject("Loader").AddComponent<Starting>());
		Player.Levels.Add(BuildStartPage);
		// Load builds level 0 at once, before any frame; frames then run until BuildStartPage has
		// set confirm.
		Player.Load(0);
		Console.WriteLine("-- level 0 loaded");
		while (confirm == null) Player.Frame();
		Show("level 1 loaded");
		// At the default 0.02 s step this is 55 frames, and 75 frames for the 1.5 s below.
		Player.Run(1.1f);
		Show("the pre-clicked language has rebroadcast");
		Click(languageButtons[1]);
		Show("language 1 chosen");
		Click(confirm);
		Player.Run(1.5f);
		Show("1.5 s after confirm");
		Console.WriteLine("> press F11");
		// F11 is down for one frame and up in the next; since keysBefore is refilled at each
		// frame's end, GetKeyDown holds only in the first frame and GetKeyUp only in the second.
		Player.Key("f11", true);
		Player.Frame();
		Player.Key("f11", false);
		Player.Frame();
		Show("F11 released");
		// After this click, frames run until Running turns false, which only Application.Quit
		// does.
		Click(quit);
		while (Player.Running) Player.Frame();
		Console.WriteLine("-- quit: the player loop has ended");
	}
}
