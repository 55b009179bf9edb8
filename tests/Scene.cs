using UnityEngine;
using Xunit;

// Input and Time are static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Builds objects as the example does and runs them through the engine's frames, from nothing held.
/// </summary>
public abstract class Scene
{
	protected const float deltaTime = 1f / 60;

	protected Scene()
	{
		foreach (string axis in new[] { "Mouse X", "Mouse Y", "Forward", "Horizontal", "Vertical" })
			Input.SetAxis(axis, 0);
		foreach (KeyCode key in System.Enum.GetValues<KeyCode>())
			Input.SetKey(key, false);
		Input.SetButton("Jump", false);
		Input.SetButton("Fire1", false);
		Engine.Frame(deltaTime);
	}

	protected static GameObject Build<T>(string name) where T : MonoBehaviour, new()
	{
		GameObject gameObject = new GameObject(name);
		gameObject.AddComponent<T>();
		return gameObject;
	}

	protected static void Run(int frames, params GameObject[] scene)
	{
		for (int frame = 0; frame < frames; frame++)
			Engine.Frame(deltaTime, scene);
	}
}
