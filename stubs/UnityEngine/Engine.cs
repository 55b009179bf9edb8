// A stand-in for the Unity engine, not the engine: time, input, the log, and the host's frame.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Time
	{
		public static float deltaTime { get; internal set; }
	}

	/// <summary>
	/// Only three keys here, where Unity's KeyCode has many.
	/// </summary>
	public enum KeyCode
	{
		LeftAlt,
		RightAlt,
		LeftShift
	}

	public static class Input
	{
		static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
		static readonly HashSet<KeyCode> keysLastFrame = new HashSet<KeyCode>();
		static readonly HashSet<string> buttons = new HashSet<string>();

		/// <summary>
		/// An axis name that was never set gives 0 here, unlike Unity, which throws for an axis
		/// that is not set up.
		/// </summary>
		public static float GetAxis(string axisName)
		{
			float value;
			return axes.TryGetValue(axisName, out value) ? value : 0;
		}

		public static bool GetKeyDown(KeyCode key)
		{
			return keys.Contains(key) && !keysLastFrame.Contains(key);
		}

		public static bool GetKeyUp(KeyCode key)
		{
			return !keys.Contains(key) && keysLastFrame.Contains(key);
		}

		public static bool GetButton(string buttonName)
		{
			return buttons.Contains(buttonName);
		}

		// The host's part: what is held now.
		public static void SetAxis(string axisName, float value)
		{
			axes[axisName] = value;
		}

		public static void SetKey(KeyCode key, bool held)
		{
			if (held)
				keys.Add(key);
			else
				keys.Remove(key);
		}

		public static void SetButton(string buttonName, bool held)
		{
			if (held)
				buttons.Add(buttonName);
			else
				buttons.Remove(buttonName);
		}

		internal static void NoteHeldKeys()
		{
			keysLastFrame.Clear();
			keysLastFrame.UnionWith(keys);
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	// The host's part: runs the scene's frames.
	public static class Engine
	{
		internal static double clock;

		public static void Frame(float deltaTime, params GameObject[] scene)
		{
			Time.deltaTime = deltaTime;
			clock += deltaTime;
			List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
			foreach (GameObject gameObject in scene)
			{
				foreach (Component component in gameObject.components)
				{
					(component as AudioSource)?.Advance(deltaTime);
					if (component is MonoBehaviour behaviour && behaviour.enabled)
						behaviours.Add(behaviour);
				}
			}
			foreach (MonoBehaviour behaviour in behaviours)
			{
				if (!behaviour.started)
				{
					behaviour.started = true;
					Call(behaviour, "Start");
				}
			}
			foreach (MonoBehaviour behaviour in behaviours)
				Call(behaviour, "Update");
			foreach (MonoBehaviour behaviour in behaviours)
			{
				foreach (MonoBehaviour.Invocation invocation in behaviour.invocations)
				{
					if (invocation.due <= clock)
					{
						invocation.due += invocation.repeatRate;
						Call(behaviour, invocation.methodName);
					}
				}
			}
			Input.NoteHeldKeys();
		}

		// Found by name, private ones included; an exception is printed and the frame goes on.
		static void Call(MonoBehaviour behaviour, string methodName)
		{
			MethodInfo method = behaviour.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes);
			try
			{
				method?.Invoke(behaviour, null);
			}
			catch (TargetInvocationException exception)
			{
				Console.Error.WriteLine(behaviour.name + ": " + exception.InnerException);
			}
		}
	}
}
