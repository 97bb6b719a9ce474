using UnityEngine;
using Xunit;

// The scene and the scripts' statics are shared, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts on an empty scene at time 0 and builds the objects its job needs, as a scene would.
public abstract class Scene
{
	protected Scene() { Player.Reset(); }

	protected static T Make<T>(string name = null, Transform parent = null) where T : Component, new()
	{
		GameObject g = new GameObject(name ?? typeof(T).Name);
		if (parent) g.transform.parent = parent;
		return (g.GetComponent(typeof(T)) as T) ?? g.AddComponent<T>();
	}

	// A script on an object that also shows a GUI texture, as every button does.
	protected static T Button<T>(string name = null, Transform parent = null) where T : Component, new()
	{
		T c = Make<T>(name, parent);
		c.gameObject.AddComponent<GUITexture>();
		return c;
	}

	protected static Texture2D Tex(string name) => new Texture2D { name = name };
	protected static string Shown(Component c) => c.guiTexture.texture.name;
	protected static float Target(HingeJoint h) => h.spring.targetPosition;

	protected static void Click(Component c)
	{
		c.gameObject.SendMessage("OnMouseDown");
		c.gameObject.SendMessage("OnMouseUp");
	}

	protected static void Tap(string key)
	{
		Player.Key(key, true);
		Player.Frame();
		Player.Key(key, false);
		Player.Frame();
	}

	protected static void Near(Vector3 expected, Vector3 actual) =>
		Assert.True((expected - actual).magnitude < 1e-3f, $"expected {expected}, got {actual}");

	// A spindle or zoom bar whose ends sit at these inset centres; its scale runs 0..10.
	protected static T Bar<T>(float left, float right) where T : Component, new()
	{
		T b = Button<T>();
		dynamic d = b;
		d.Left = Button<Transform>("left"); d.Right = Button<Transform>("right");
		d.Left.guiTexture.pixelInset = new Rect(left - 10, left - 10, 20, 20);
		d.Right.guiTexture.pixelInset = new Rect(right - 10, right - 10, 20, 20);
		d.max = 10f; d.SmoothTime = 0.1f;
		b.guiTexture.pixelInset = new Rect(0, 0, 10, 10);
		return b;
	}

	// The hydraulics with the automatic run: distance target between 0 and 10.
	protected static Spindel3 Hydraulik()
	{
		Spindel3 s = Make<Spindel3>();
		s.HingeJoint1 = Make<HingeJoint>("h1");
		s.HingeJoint2 = Make<HingeJoint>("h2");
		s.HingeJoint3 = Make<HingeJoint>("h3");
		s.Ankerpunkt1 = Make<Transform>("a1");
		s.Ankerpunkt2 = Make<Transform>("a2");
		s.AB_VFB_Optimal = Make<Transform>("optimal");
		s.PositionMax = 10;
		s.SeitenZug_trim = 1;
		Spindel3.Aufpassen = false;
		return s;
	}
}
