/*
 * Builds a fixed scene of eighteen objects, then treats each console line as a stretch of play.
 * For each line it clears every axis, key and button, holds what the line names, runs
 * round(seconds × 60) frames of 1/60 s through Engine.Frame, and prints one line per object from
 * Describe. Scripts read these holds through the static Input class, so each line starts from
 * nothing held.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using UnityEngine;

/// <summary>
/// Does the host's part: builds the scene, feeds it what each input line holds, runs its frames and
/// prints what the scripts changed.
/// </summary>
public static class Program
{
	static readonly string[] axes = { "Mouse X", "Mouse Y", "Forward", "Horizontal", "Vertical" };
	static readonly string[] buttons = { "Jump", "Fire1" };
	const string usage = "A line is SECONDS[, HOLD]..., where a HOLD is Axis=value (Mouse X, Mouse Y, Forward, Horizontal, Vertical), a key (LeftAlt, RightAlt, LeftShift) or a button (Jump, Fire1).";

	public static void Main()
	{
		// Invariant culture makes parsed and printed numbers use a dot as the decimal mark on any
		// machine.
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		List<GameObject> scene = new List<GameObject>();
		scene.Add(Build<MouseLookNew>("camera"));
		scene.Add(Build<spaceship>("ship"));
		// These objects need an engine component beside their script, so Build<T> can't make them.
		GameObject ship23 = new GameObject("ship23");
		ship23.AddComponent<CharacterController>();
		ship23.AddComponent<spaceship23>();
		scene.Add(ship23);
		scene.Add(Build<rotator>("cube"));
		GameObject reverb = new GameObject("reverb");
		reverb.AddComponent<AudioReverbZone>();
		reverb.AddComponent<reverbAnimator>();
		scene.Add(reverb);
		GameObject reverb2 = new GameObject("reverb2");
		reverb2.AddComponent<AudioReverbZone>();
		reverb2.AddComponent<reverbAnimator2>();
		scene.Add(reverb2);
		// The number in the name matters: the tests show sun1 to sun3 playing clips of their own
		// sets, and a sun with another name playing nothing.
		for (int i = 1; i <= 3; i++)
			scene.Add(Build<the_sun_is_for_everyone>("sun" + i));
		for (int i = 1; i <= 9; i++)
		{
			GameObject sphere = new GameObject("sphere" + i);
			sphere.AddComponent<MeshRenderer>();
			sphere.AddComponent<v5_poly_pad_concentric_automatic>();
			scene.Add(sphere);
		}
		GameObject[] objects = scene.ToArray();

		string line;
		while ((line = Console.ReadLine()) != null)
		{
			string[] parts = line.Split(',');
			float seconds;
			// An empty or non-numeric first field prints the usage and skips the line before any
			// input is reset or any frame is run.
			if (!float.TryParse(parts[0], out seconds))
			{
				Console.WriteLine(usage);
				continue;
			}
			foreach (string axis in axes)
				Input.SetAxis(axis, 0);
			foreach (KeyCode key in Enum.GetValues<KeyCode>())
				Input.SetKey(key, false);
			foreach (string button in buttons)
				Input.SetButton(button, false);
			for (int i = 1; i < parts.Length; i++)
			{
				string hold = parts[i].Trim();
				int equals = hold.IndexOf('=');
				KeyCode key;
				// Each hold is tried in order: an '=' makes an axis, a KeyCode name (or a number,
				// which Enum.TryParse also takes) makes a key, and any other word makes a button,
				// so "Jump" is a button and a misspelt key becomes a button no script reads.
				if (equals >= 0)
					Input.SetAxis(hold.Substring(0, equals).Trim(), float.Parse(hold.Substring(equals + 1)));
				else if (Enum.TryParse(hold, out key))
					Input.SetKey(key, true);
				else
					Input.SetButton(hold, true);
			}
			// For example, 0.5 gives 30 frames, while 0.005 or a negative time gives 0, and the
			// objects are still printed.
			int frames = (int)Math.Round(seconds * 60);
			for (int frame = 0; frame < frames; frame++)
				Engine.Frame(1f / 60, objects);
			foreach (GameObject gameObject in objects)
				Console.WriteLine(Describe(gameObject));
		}
	}

	static GameObject Build<T>(string name) where T : MonoBehaviour, new()
	{
		GameObject gameObject = new GameObject(name);
		gameObject.AddComponent<T>();
		return gameObject;
	}

	/// <summary>
	/// Picks what to print by component: a reverb zone prints its settings, and an object with no
	/// AudioSource prints its rotation and position. An AudioSource appears only if a script adds
	/// one, since this scene adds none, and it adds the clip and play state. A renderer adds the
	/// colour.
	/// </summary>
	static string Describe(GameObject gameObject)
	{
		string line = gameObject.name;
		AudioReverbZone zone = gameObject.GetComponent<AudioReverbZone>();
		AudioSource source = gameObject.GetComponent<AudioSource>();
		Renderer renderer = gameObject.GetComponent<Renderer>();
		Transform transform = gameObject.transform;
		if (zone)
			line += $" room {zone.room}, decayHFRatio {zone.decayHFRatio:F3}, decayTime {zone.decayTime:F3}, reverb {zone.reverb}, reflections {zone.reflections}";
		else if (!source)
		{
			Quaternion rotation = transform.localRotation;
			Vector3 position = transform.position;
			line += $" rotation ({rotation.x:F5}, {rotation.y:F5}, {rotation.z:F5}, {rotation.w:F5}), position ({position.x:F3}, {position.y:F3}, {position.z:F3})";
		}
		if (source)
			line += " clip " + (source.clip ? source.clip.name : "none") + $", pitch {source.pitch:F4}, volume {source.volume:F2}, " + (source.isPlaying ? $"playing at sample {source.timeSamples}" : "stopped");
		if (renderer)
			line += $", colour {renderer.material.color}";
		return line;
	}
}
