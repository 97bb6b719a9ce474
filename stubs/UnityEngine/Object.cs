// Stand-in for the engine's object model (UnityEngine): objects, components, behaviours and messages.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name { get; set; }
		public static implicit operator bool(Object o) => !ReferenceEquals(o, null);

		// The components of type t on active objects, in an array of type t[].
		public static Object[] FindObjectsOfType(Type type)
		{
			Component[] found = Player.scene.Where(g => g.active).SelectMany(g => g.components).Where(type.IsInstanceOfType).ToArray();
			Object[] result = (Object[])Array.CreateInstance(type, found.Length);
			found.CopyTo(result, 0);
			return result;
		}

		public override string ToString() => name;
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		bool activeSelf = true;

		public GameObject(string name)
		{
			this.name = name;
			AddComponent<Transform>();
			Player.scene.Add(this);
		}

		public Transform transform => (Transform)components[0];

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T { gameObject = this, name = name };
			components.Add(component);
			return component;
		}

		public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);
		public GUITexture guiTexture => (GUITexture)GetComponent(typeof(GUITexture));
		public Renderer renderer => (Renderer)GetComponent(typeof(Renderer));
		public Camera camera => (Camera)GetComponent(typeof(Camera));
		public Light light => (Light)GetComponent(typeof(Light));

		// Active in the hierarchy: this object and all its parents are on.
		public bool active
		{
			get => activeSelf && (transform.parent == null || transform.parent.gameObject.active);
			set => SetActive(value);
		}

		public void SetActive(bool value)
		{
			activeSelf = value;
			if (!value) Player.StopCoroutines(transform);
		}

		public void SetActiveRecursively(bool value)
		{
			SetActive(value);
			foreach (Transform child in transform.children.ToArray()) child.gameObject.SetActiveRecursively(value);
		}

		// Calls the method of that name on every MonoBehaviour of this object, if it is active.
		public void SendMessage(string methodName, object value = null)
		{
			if (!active) return;
			foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToArray()) Player.Call(behaviour, methodName, value);
		}

		internal void BroadcastMessage(string methodName, object value)
		{
			SendMessage(methodName, value);
			if (active) foreach (Transform child in transform.children.ToArray()) child.gameObject.BroadcastMessage(methodName, value);
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public Component GetComponent(Type type) => gameObject.GetComponent(type);
		public GUITexture guiTexture => gameObject.guiTexture;
		public GUIText guiText => (GUIText)GetComponent(typeof(GUIText));
		public Renderer renderer => gameObject.renderer;
		public void BroadcastMessage(string methodName, object parameter = null) => gameObject.BroadcastMessage(methodName, parameter);
	}

	public class Behaviour : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		// Runs the body at once up to its first yield; the player loop resumes it.
		public void StartCoroutine(IEnumerator routine) => Player.StartCoroutine(this, routine);
	}
}
