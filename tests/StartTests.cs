using UnityEngine;
using Xunit;

public class StartTests : Scene
{
	[Fact]
	public void Job01_LoaderLoadsLevelOne()
	{
		Rotation spin = null;
		Player.Levels.Add(() => Make<Starting>());
		Player.Levels.Add(() => { spin = Make<Rotation>(); spin.axis = Vector3.up; spin.Speed = 0.1f; });
		Player.Load(0);
		Player.Run(0.1f);
		Assert.Empty(Object.FindObjectsOfType(typeof(Starting)));
		Assert.NotEqual(0, spin.transform.localRotation.y);
	}
}
