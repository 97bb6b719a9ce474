// Stand-in for the engine's rendering and physics components (UnityEngine): they hold what the scripts set; nothing is drawn or simulated.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Texture : Object { }
	public class Texture2D : Texture { }

	public class GUITexture : Behaviour
	{
		public Texture texture { get; set; }
		public Rect pixelInset { get; set; }
		public Color color { get; set; }
	}

	public class GUIText : Behaviour
	{
		public string text { get; set; }
	}

	public class Camera : Behaviour
	{
		public Rect rect { get; set; } = new Rect(0, 0, 1, 1);
	}

	public enum LightShadows { None, Hard, Soft }

	public class Light : Behaviour
	{
		public LightShadows shadows { get; set; }
	}

	public class Material : Object
	{
		readonly Dictionary<string, Color> colors = new Dictionary<string, Color>();
		readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();
		public void SetColor(string propertyName, Color color) => colors[propertyName] = color;
		public Color GetColor(string propertyName) => colors[propertyName];
		public void SetTextureOffset(string propertyName, Vector2 offset) => offsets[propertyName] = offset;
		public Vector2 GetTextureOffset(string propertyName) => offsets[propertyName];
	}

	public class Renderer : Behaviour
	{
		public Material sharedMaterial { get; set; }
		/// <summary>
		/// Gives the shared material itself, where Unity's material property makes a per-renderer
		/// copy on first use and returns that copy.
		/// </summary>
		public Material material => sharedMaterial;
	}

	public class Mesh : Object
	{
		public int vertexCount { get; set; }
		public int[] triangles { get; set; } = new int[0];
	}

	public class MeshFilter : Component
	{
		public Mesh sharedMesh { get; set; }
	}

	public class SkinnedMeshRenderer : Renderer
	{
		public Mesh sharedMesh { get; set; }
	}

	public struct JointSpring
	{
		public float targetPosition;
	}

	public class HingeJoint : Component
	{
		public JointSpring spring { get; set; }
	}

	public class Rigidbody : Component { }
}
