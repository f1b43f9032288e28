// Stands in for Unity 4's objects, game objects and components.
using System;
using System.Collections;
using System.Collections.Generic;
#pragma warning disable 660, 661

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		string objectName = "";
		public virtual string name { get => objectName; set => objectName = value; }
		public static implicit operator bool(Object o) => !(o is null) && !o.destroyed;
		public static bool operator ==(Object a, Object b) => ReferenceEquals(a, b) || !a && !b;
		public static bool operator !=(Object a, Object b) => !(a == b);
		public override string ToString() => name + " (" + GetType().FullName + ")";
		internal Object Copy() => (Object)MemberwiseClone();

		/// <summary>
		/// A component is copied on its own and keeps the same owner; Unity instead clones the
		/// component's whole GameObject and returns the matching component of the copy.
		/// </summary>
		public static Object Instantiate(Object o) => o is GameObject g ? Engine.Clone(g) : o.Copy();
		public static Object Instantiate(Object o, Vector3 position, Quaternion rotation)
		{
			var g = (GameObject)Instantiate(o);
			g.transform.position = position;
			g.transform.rotation = rotation;
			return g;
		}
		public static void Destroy(Object o) => Engine.doomed.Add(o);
		public static void DontDestroyOnLoad(Object o) => ((o as Component)?.gameObject ?? (GameObject)o).kept = true;
		public static Object[] FindObjectsOfType(Type type)
		{
			var found = new List<Object>();
			foreach (var g in Engine.objects)
				if (g.activeSelf)
				{
					if (type.IsInstanceOfType(g)) found.Add(g);
					foreach (var c in g.components) if (type.IsInstanceOfType(c)) found.Add(c);
				}
			var result = (Object[])System.Array.CreateInstance(type, found.Count);
			found.CopyTo(result);
			return result;
		}
	}

	public sealed class GameObject : Object
	{
		internal List<Component> components = new List<Component>();
		internal bool active = true, kept, prefab;
		public int layer;
		public string tag = "Untagged";

		public GameObject(string name)
		{
			this.name = name;
			AddComponent(typeof(Transform));
			Engine.objects.Add(this);
		}

		public bool activeSelf => active;
		public void SetActive(bool value)
		{
			active = value;
			if (value) foreach (var c in components.ToArray()) Engine.Wake(c);
		}
		public Component AddComponent(Type type)
		{
			var c = (Component)Activator.CreateInstance(type);
			c.owner = this;
			components.Add(c);
			Engine.Fill(c, 0);
			Engine.Wake(c);
			return c;
		}
		public Component GetComponent(Type type)
		{
			foreach (var c in components) if (type.IsInstanceOfType(c)) return c;
			return null;
		}
		public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));
		public Component[] GetComponents(Type type) => components.FindAll(type.IsInstanceOfType).ToArray();
		public static GameObject Find(string name) => Engine.objects.Find(g => g.active && g.name == name);

		public Transform transform => (Transform)components[0];
		public Rigidbody rigidbody => GetComponent<Rigidbody>();
		public Renderer renderer => GetComponent<Renderer>();
		public Collider collider => GetComponent<Collider>();
		public AudioSource audio => GetComponent<AudioSource>();
		public Animation animation => GetComponent<Animation>();
		public Camera camera => GetComponent<Camera>();
	}

	public class Component : Object
	{
		internal GameObject owner;
		public GameObject gameObject => owner;
		public override string name { get => owner.name; set => owner.name = value; }
		public Transform transform => owner.transform;
		public Rigidbody rigidbody => owner.rigidbody;
		public Renderer renderer => owner.renderer;
		public Collider collider => owner.collider;
		public AudioSource audio => owner.audio;
		public Animation animation => owner.animation;
		public Camera camera => owner.camera;
		public Component GetComponent(Type type) => owner.GetComponent(type);
		public T GetComponent<T>() where T : Component => owner.GetComponent<T>();
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awake, started;
		public Coroutine StartCoroutine(IEnumerator routine)
		{
			var co = new Coroutine { routine = routine, owner = this };
			Engine.Step(co);
			if (!co.done) Engine.routines.Add(co);
			return co;
		}
		public Coroutine StartCoroutine_Auto(IEnumerator routine) => StartCoroutine(routine);
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Vector3 forward => rotation * Vector3.forward;
		public void LookAt(Transform target) => LookAt(target.position);
		public void LookAt(Vector3 point) => rotation = Quaternion.LookRotation(point - position);
	}

	public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public float mass = 1;
		/// <summary>
		/// Velocity changes at once, and Force and Acceleration are scaled by Time.deltaTime; Unity
		/// gathers forces and applies them at the next physics step.
		/// </summary>
		public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force)
		{
			if (mode == ForceMode.Force || mode == ForceMode.Impulse) force = force / mass;
			if (mode == ForceMode.Force || mode == ForceMode.Acceleration) force = force * Time.deltaTime;
			velocity = velocity + force;
		}
		public void AddRelativeForce(Vector3 force, ForceMode mode = ForceMode.Force) => AddForce(transform.rotation * force, mode);
	}

	public class Collider : Component { }

	public class Renderer : Component
	{
		public bool enabled = true;
		public Material[] materials = { new Material() };
		public Material material { get => materials[0]; set => materials[0] = value; }
	}

	public class Material : Object
	{
		public Texture mainTexture;
		/// <summary>
		/// Empty body: the offset is dropped, while Unity moves the material's texture.
		/// </summary>
		public void SetTextureOffset(string property, Vector2 offset) { }
	}

	public class AudioClip : Object { }

	public class AudioSource : Behaviour
	{
		/// <summary>
		/// Empty body: no sound plays, unlike Unity.
		/// </summary>
		public void PlayOneShot(AudioClip clip, float volume = 1) { }
	}

	public static class AudioListener
	{
		public static float volume = 1;
	}

	public class Animation : Behaviour
	{
		string clip;
		int lastFrame;

		public bool Play(string animation)
		{
			// a clip that is already playing goes on without starting again
			if (animation != clip || Engine.frame > lastFrame + 1) Engine.Print("animation " + animation);
			clip = animation;
			lastFrame = Engine.frame;
			return true;
		}
	}

	public class Camera : Behaviour
	{
		public static Camera main
		{
			get
			{
				var g = Engine.objects.Find(o => o.active && o.tag == "MainCamera" && o.camera) ?? Engine.objects.Find(o => o.active && o.camera);
				return g?.camera;
			}
		}
		/// <summary>
		/// The screen position is ignored and the ray always runs along the camera's forward axis;
		/// Unity casts through the given screen point.
		/// </summary>
		public Ray ScreenPointToRay(Vector3 position) => new Ray(transform.position, transform.forward);
	}

	public class Texture : Object { }

	public enum TextureFormat { ARGB32, RGB24, RGBA32 }

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { }
		public Texture2D(int width, int height, TextureFormat format, bool mipmap) : this(width, height) { }
		public void ReadPixels(Rect source, int destX, int destY) { }
		public void Apply() { }
	}

	public class Font : Object { }

	public class TextAsset : Object
	{
		public string text;
	}
}
