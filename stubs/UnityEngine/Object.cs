// A stand-in for the Unity engine, not the engine: objects, components and the transform.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }

		// As in the engine, an object reference can be tested like a bool.
		public static implicit operator bool(Object value)
		{
			return value != null;
		}

		public override string ToString()
		{
			return name;
		}
	}

	public class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();

		public Transform transform { get; }

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
		}

		/// <summary>
		/// Unlike Unity, adding a component calls no Awake or OnEnable; Start waits for the next
		/// Engine.Frame.
		/// </summary>
		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>()
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public bool TryGetComponent<T>(out T component)
		{
			component = GetComponent<T>();
			return component != null;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public override string name
		{
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public T GetComponent<T>()
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled { get; set; } = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;
		internal readonly List<Invocation> invocations = new List<Invocation>();

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			invocations.Add(new Invocation { methodName = methodName, due = Engine.clock + time, repeatRate = repeatRate });
		}

		internal class Invocation
		{
			public string methodName;
			public double due;
			public float repeatRate;
		}
	}

	public class ScriptableObject : Object
	{
	}

	public class Texture2D : Object
	{
	}

	public class Transform : Component
	{
		public Vector3 position { get; set; }
		public Quaternion localRotation { get; set; } = new Quaternion(0, 0, 0, 1);
		public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);

		// Turns about the object's own axes: z first, then x, then y.
		public void Rotate(float xAngle, float yAngle, float zAngle)
		{
			localRotation = localRotation
				* Quaternion.AngleAxis(yAngle, Vector3.up)
				* Quaternion.AngleAxis(xAngle, new Vector3(1, 0, 0))
				* Quaternion.AngleAxis(zAngle, new Vector3(0, 0, 1));
		}

		// The scene has no parents, so the local rotation is the rotation.
		public Vector3 TransformDirection(Vector3 direction)
		{
			return localRotation * direction;
		}
	}

	public class Rigidbody : Component
	{
		public bool freezeRotation { get; set; }
	}

	// Does no physics: there is nothing to collide with.
	public class CharacterController : Component
	{
		public void Move(Vector3 motion)
		{
			transform.position += motion;
		}
	}

	public class Renderer : Component
	{
		public bool enabled { get; set; } = true;
		/// <summary>
		/// Each renderer owns its own Material from the start, where Unity's material getter copies
		/// the shared material on first use.
		/// </summary>
		public Material material { get; set; } = new Material();
	}

	public class MeshRenderer : Renderer
	{
	}

	public class Material : Object
	{
		public Color color { get; set; } = new Color(1, 1, 1, 1);
	}
}
