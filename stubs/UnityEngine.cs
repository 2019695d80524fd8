// Stand-in of the Unity engine, the game's host: not Unity, only the members that the scripts and
// the example call. Nothing is drawn or simulated; the example does the host's part (scene, frames).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	/// <summary>
	/// Destroy takes effect at once here, so the object tests false straight after the call, while
	/// Unity waits until after the current frame's Update.
	/// </summary>
	public class Object
	{
		public string name;
		bool destroyed;

		// As in Unity, an object tests false once it is destroyed
		public static implicit operator bool (Object obj)
		{
			return !ReferenceEquals (obj, null) && !obj.destroyed;
		}

		public static void Destroy (Object obj)
		{
			if (!obj)
				return;
			obj.destroyed = true;
			if (obj is Component component)
				component.gameObject.components.Remove (component);
		}
	}

	public class GameObject : Object
	{
		static readonly List<GameObject> all = new List<GameObject> ();
		internal readonly List<Component> components = new List<Component> ();
		bool active = true;
		public string tag = "Untagged";

		public GameObject (string name)
		{
			this.name = name;
			transform = AddComponent<Transform> ();
			all.Add (this);
		}

		public Transform transform { get; }
		public bool activeSelf => active;
		public bool activeInHierarchy => active && (!transform.parent || transform.parent.gameObject.activeInHierarchy);

		/// <summary>
		/// Only the flag changes here, while Unity also calls OnEnable or OnDisable on the object's
		/// scripts.
		/// </summary>
		public void SetActive (bool value)
		{
			active = value;
		}

		public bool CompareTag (string value)
		{
			return tag == value;
		}

		public Component GetComponent (Type type)
		{
			return components.Find (type.IsInstanceOfType);
		}

		public T GetComponent<T> () where T : Component
		{
			return components.OfType<T> ().FirstOrDefault ();
		}

		/// <summary>
		/// Components on inactive children are found too here, while Unity's default skips inactive
		/// objects.
		/// </summary>
		public T GetComponentInChildren<T> () where T : Component
		{
			T found = GetComponent<T> ();
			for (int i = 0; found == null && i < transform.childCount; i++)
				found = transform.GetChild (i).gameObject.GetComponentInChildren<T> ();
			return found;
		}

		public T AddComponent<T> () where T : Component, new()
		{
			T component = new T { gameObject = this };
			components.Add (component);
			return component;
		}

		public static GameObject FindGameObjectWithTag (string tag)
		{
			return all.Find (go => go && go.activeInHierarchy && go.CompareTag (tag));
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;

		public T GetComponent<T> () where T : Component
		{
			return gameObject.GetComponent<T> ();
		}

		public bool CompareTag (string tag)
		{
			return gameObject.CompareTag (tag);
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		// Each of the scripts' routines does its work before its one yield: run it that far
		public void StartCoroutine (IEnumerator routine)
		{
			routine.MoveNext ();
		}

		// Nothing is left running to stop
		public void StopCoroutine (string methodName)
		{
		}

		public static void print (object message)
		{
			Debug.Log (message);
		}
	}

	public class Transform : Component
	{
		/// <summary>
		/// position and localPosition are separate plain fields here, so moving or reparenting a
		/// parent leaves position as it is, while Unity derives one from the other.
		/// </summary>
		public Vector3 position, localPosition, localScale;
		public Quaternion rotation;
		Transform parentTransform;
		readonly List<Transform> children = new List<Transform> ();

		public Transform parent
		{
			get => parentTransform;
			set
			{
				parentTransform?.children.Remove (this);
				parentTransform = value;
				value?.children.Add (this);
			}
		}

		public int childCount => children.Count;

		public Transform GetChild (int index)
		{
			return children [index];
		}

		public void LookAt (Vector3 point)
		{
			float dx = point.x - position.x, dy = point.y - position.y, dz = point.z - position.z;
			float yaw = MathF.Atan2 (dx, dz) / 2, pitch = MathF.Atan2 (-dy, MathF.Sqrt (dx * dx + dz * dz)) / 2;
			rotation = new Quaternion { x = MathF.Cos (yaw) * MathF.Sin (pitch), y = MathF.Sin (yaw) * MathF.Cos (pitch),
				z = -MathF.Sin (yaw) * MathF.Sin (pitch), w = MathF.Cos (yaw) * MathF.Cos (pitch) };
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator + (Vector3 a, Vector3 b) => new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator * (Vector3 a, float d) => new Vector3 (a.x * d, a.y * d, a.z * d);
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		// Rotates v: v + 2w(u x v) + 2u x (u x v), u the vector part
		public static Vector3 operator * (Quaternion q, Vector3 v)
		{
			Vector3 u = new Vector3 (q.x, q.y, q.z);
			Vector3 t = Cross (u, v) * 2;
			return v + t * q.w + Cross (u, t);
		}

		static Vector3 Cross (Vector3 a, Vector3 b)
		{
			return new Vector3 (a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);
		}
	}

	public class Collider : Component
	{
		public bool enabled = true;
	}

	public class BoxCollider : Collider
	{
	}

	public class CapsuleCollider : Collider
	{
	}

	public enum RigidbodyConstraints { None, FreezeRotation }

	public class Rigidbody : Component
	{
		public float mass = 1;
		public RigidbodyConstraints constraints;
	}

	public class Texture : Object
	{
	}

	// Shader values: nothing here draws, so they are not kept
	public class Material
	{
		public Texture mainTexture;

		public void SetColor (string name, Color value)
		{
		}

		public void SetFloat (string name, float value)
		{
		}
	}

	public class Renderer : Component
	{
		public Material material = new Material ();
	}

	public class MeshRenderer : Renderer
	{
	}

	public class Light : Behaviour
	{
	}

	// A trigger is a flag until the host plays its clip: set twice before that, it plays once
	public class Animator : Behaviour
	{
		public readonly HashSet<string> triggers = new HashSet<string> ();

		public void SetTrigger (string name)
		{
			triggers.Add (name);
		}

		// Layer blending is drawing only
		public void SetLayerWeight (int layerIndex, float weight)
		{
		}
	}

	public class CanvasGroup : Component
	{
		public float alpha = 1;
		public bool interactable = true, blocksRaycasts = true;
	}

	public static class Time
	{
		// Set by the host each frame
		public static float deltaTime;
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			Console.Error.WriteLine (message);
		}
	}

	public static class Mathf
	{
		public static float Lerp (float a, float b, float t)
		{
			return a + (b - a) * Math.Clamp (t, 0f, 1f);
		}
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random ();

		public static int Range (int minInclusive, int maxExclusive)
		{
			return random.Next (minInclusive, maxExclusive);
		}
	}

	public static class Application
	{
		// The player settings' name; the host sets it
		public static string productName;
	}

	public struct Color
	{
		public float r, g, b, a;

		public static Color grey => new Color { r = 0.5f, g = 0.5f, b = 0.5f, a = 1 };
	}

	public struct Color32
	{
		public byte r, g, b, a;

		public Color32 (byte r, byte g, byte b, byte a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}
	}

	public class HeaderAttribute : Attribute
	{
		public HeaderAttribute (string header)
		{
		}
	}
}
