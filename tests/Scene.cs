using UnityEngine;
using Xunit;

// The scene and the scripts' statics are shared, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts on an empty scene at time 0 and builds the objects its job needs.
public abstract class Scene
{
	protected Scene() { Player.Reset(); }

	protected static T Make<T>(string name = null, Transform parent = null) where T : Component, new()
	{
		GameObject g = new GameObject(name ?? typeof(T).Name);
		if (parent) g.transform.parent = parent;
		return (g.GetComponent(typeof(T)) as T) ?? g.AddComponent<T>();
	}
}
