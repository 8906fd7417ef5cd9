// Stand-in for the Unity engine, which cannot be had here: the objects and components that the
// scripts in src/ use, with only the members they call and the few that player/ needs.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }

		// The scripts test an object in a condition: true when it is not null.
		public static implicit operator bool(Object o)
		{
			return !ReferenceEquals(o, null);
		}

		public static bool operator ==(Object a, Object b)
		{
			return ReferenceEquals(a, b);
		}

		public static bool operator !=(Object a, Object b)
		{
			return !ReferenceEquals(a, b);
		}

		public override bool Equals(object o)
		{
			return ReferenceEquals(this, o);
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}
	}

	public sealed class GameObject : Object
	{
		// The objects of the current scene, in the order they were made; the player clears it.
		public static readonly List<GameObject> scene = new List<GameObject>();

		public readonly List<Component> components = new List<Component>();
		public string tag = "Untagged";
		public readonly Transform transform;
		private bool active = true;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			scene.Add(this);
		}

		public bool activeSelf
		{
			get { return active; }
		}

		// An object counts as active only when its parents are.
		public bool activeInHierarchy
		{
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			active = value;
		}

		public Component GetComponent(Type type)
		{
			return components.Find(c => type.IsInstanceOfType(c));
		}

		public T GetComponent<T>() where T : Component
		{
			return (T)GetComponent(typeof(T));
		}

		public Component GetComponent(string type)
		{
			return components.Find(c => c.GetType().Name == type);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			return c;
		}

		public Renderer renderer
		{
			get { return GetComponent<Renderer>(); }
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform
		{
			get { return gameObject.transform; }
		}

		public override string name
		{
			get { return gameObject.name; }
			set { gameObject.name = value; }
		}

		public string tag
		{
			get { return gameObject.tag; }
			set { gameObject.tag = value; }
		}

		public Component GetComponent(Type type)
		{
			return gameObject.GetComponent(type);
		}

		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Vector3 eulerAngles;
		public Transform parent;

		public void Rotate(Vector3 axis, float angle)
		{
			Rotate(axis * angle);
		}

		// Adds to the Euler angles, in degrees, kept within [0, 360).
		public void Rotate(Vector3 eulers)
		{
			eulerAngles = new Vector3(Angle(eulerAngles.x + eulers.x), Angle(eulerAngles.y + eulers.y), Angle(eulerAngles.z + eulers.z));
		}

		private static float Angle(float a)
		{
			a %= 360;
			return a < 0 ? a + 360 : a;
		}
	}

	public class Material
	{
		public Texture mainTexture;
	}

	public class Renderer : Component
	{
		public Material material = new Material();
	}

	public class Camera : Behaviour
	{
		// The camera of the scene whose object is tagged MainCamera.
		public static Camera main
		{
			get
			{
				GameObject o = GameObject.scene.Find(g => g.tag == "MainCamera" && g.GetComponent<Camera>() != null);
				return o == null ? null : o.GetComponent<Camera>();
			}
		}
	}

	public class GUIElement : Behaviour
	{
		// The element's rectangle is centred on transform.position and sized by localScale, both
		// in fractions of the screen.
		public bool HitTest(Vector3 point)
		{
			Vector3 p = transform.position;
			Vector3 s = transform.localScale;
			return gameObject.activeInHierarchy && enabled
				&& Math.Abs(point.x - p.x * Screen.width) < s.x * Screen.width / 2
				&& Math.Abs(point.y - p.y * Screen.height) < s.y * Screen.height / 2;
		}
	}

	public class GUILayer : Behaviour
	{
		// Of the elements hit, the one with the highest position.z, else null.
		public GUIElement HitTest(Vector3 point)
		{
			GUIElement hit = null;
			foreach (GameObject o in GameObject.scene)
				foreach (Component c in o.components)
					if (c is GUIElement e && e.HitTest(point) && (hit == null || e.transform.position.z > hit.transform.position.z))
						hit = e;
			return hit;
		}
	}

	public class GUITexture : GUIElement
	{
		public Texture texture;
	}

	public class GUIText : GUIElement
	{
		public string text = "";
		public Color color = Color.white;
		public int fontSize;
	}

	public class AudioSource : Behaviour
	{
		// The clips played, for the player to show.
		public static readonly List<string> played = new List<string>();

		public AudioClip clip;

		public void Play()
		{
			played.Add(clip == null ? "(none)" : clip.name);
		}
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public class Texture : Object
	{
	}

	public class Texture2D : Texture
	{
	}

	public class Font : Object
	{
	}

	public class Mesh : Object
	{
	}

	public class AudioClip : Object
	{
	}
}
