// Stands in for Unity's player loop: scenes, frames, messages, coroutines and input.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Text.RegularExpressions;

namespace UnityEngine
{
	/*
	 The host's side of the engine.
	 Reset(): clears every object, scene, prefab, clock and input; Print: every engine print goes through it.
	 DataPath: Application.persistentDataPath (PlayerPrefs live there).
	 AddScene(name, builder): build index = order of registration; AddPrefab(path, asset): what Resources.Load(path) returns
	 (register a prefab GameObject before adding its components: prefabs are not in the scene and get no messages).
	 Frame() runs one 0.02 s frame; Run(seconds) runs frames; Controls: the last frame's GUI controls.
	 Click(text | index) presses a button in the next frame; Type(text) fills the next GUI.TextField.
	 Touch, Swipe, Collide, Trigger: the player's hand and the physics; Find(name): any scene object, active first.
	*/
	public static class Engine
	{
		public record Control(int Index, string Kind, string Text);

		public static Action<string> Print = Console.WriteLine;
		public static string DataPath;
		public static bool QuitRequested;
		public static List<Control> Controls = new List<Control>();

		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Coroutine> routines = new List<Coroutine>();
		internal static List<Object> doomed = new List<Object>();
		internal static List<string> scenes = new List<string>();
		internal static Dictionary<string, Action> builders = new Dictionary<string, Action>();
		internal static Dictionary<string, Object> prefabs = new Dictionary<string, Object>();
		internal static string levelName = "", nextLevel;
		internal static int frame, levelFrame, pressIndex = -1, pressNth, hot;
		internal static string pressText, typed;
		internal static bool down, held, up, releaseNext;
		internal static Vector3 mouse;
		internal static GameObject pointed;
		internal static List<Control> drawing = new List<Control>();
		internal static GUISkin skin = new GUISkin();
		internal static System.Random random = new System.Random(1);
		static Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();

		public static void Reset()
		{
			objects.Clear(); routines.Clear(); doomed.Clear(); scenes.Clear(); builders.Clear(); prefabs.Clear();
			Controls = new List<Control>(); drawing = new List<Control>();
			levelName = ""; nextLevel = null; frame = levelFrame = 0;
			pressIndex = -1; hot = 0; pressText = typed = null; down = held = up = releaseNext = false;
			mouse = Vector3.zero; pointed = null; skin = new GUISkin(); random = new System.Random(1);
			QuitRequested = false; DataPath = System.IO.Path.GetTempPath(); AudioListener.volume = 1;
			PlayerPrefs.values = null;
		}

		public static void AddScene(string name, Action builder)
		{
			scenes.Add(name);
			builders[name] = builder;
		}

		public static void AddPrefab(string path, Object asset)
		{
			prefabs[path] = asset;
			if (asset is GameObject g)
			{
				g.prefab = true;
				objects.Remove(g);
			}
		}

		public static GameObject Find(string name) => GameObject.Find(name) ?? objects.Find(g => g.name == name);
		public static List<GameObject> Objects => objects.FindAll(g => g.active);

		public static void Run(float seconds)
		{
			for (int i = (int)Math.Round(seconds / Time.deltaTime); i > 0 && !QuitRequested; i--) Frame();
		}

		public static void Frame()
		{
			frame++;
			if (releaseNext) { releaseNext = false; up = true; }
			drawing = new List<Control>();
			var live = new List<MonoBehaviour>();
			foreach (var g in objects.ToArray())
				foreach (var c in g.components.ToArray())
					if (c is MonoBehaviour b && b.enabled) live.Add(b);
			foreach (var b in live)
				if (Alive(b) && !b.started) { b.started = true; Send(b, "Start"); }
			foreach (var b in live) if (Alive(b)) Send(b, "Update");
			foreach (var co in routines.ToArray())
				if (Alive(co.owner) && !co.done && co.frame < frame && !(co.wait is WaitForEndOfFrame) && Ready(co)) Step(co);
			foreach (var b in live)
				if (Alive(b))
				{
					GUI.skin = null;
					GUILayout.area = null;
					Send(b, "OnGUI");
				}
			foreach (var co in routines.ToArray())
				if (Alive(co.owner) && !co.done && co.wait is WaitForEndOfFrame) Step(co);
			routines.RemoveAll(co => co.done || !Alive(co.owner));
			Controls = drawing;
			down = up = false;
			if (pressIndex >= 0 || hot != 0) { pressIndex = -1; hot = 0; held = false; releaseNext = true; }
			foreach (var o in doomed.ToArray()) Kill(o);
			doomed.Clear();
			if (nextLevel != null) Load();
		}

		static void Load()
		{
			string name = nextLevel;
			nextLevel = null;
			foreach (var g in objects.ToArray()) if (!g.kept) Kill(g);
			levelFrame = frame;
			levelName = name;
			builders[name]();
			Print("Loaded scene " + name);
		}

		internal static void Kill(Object o)
		{
			o.destroyed = true;
			if (o is GameObject g)
			{
				objects.Remove(g);
				foreach (var c in g.components) c.destroyed = true;
			}
			else if (o is Component c) c.gameObject.components.Remove(c);
		}

		static bool Alive(MonoBehaviour b) => b && b.gameObject && b.gameObject.active && !b.gameObject.prefab;

		internal static void Wake(Component c)
		{
			if (c is MonoBehaviour b && !b.awake && c.gameObject.active && !c.gameObject.prefab)
			{
				b.awake = true;
				Send(b, "Awake");
			}
		}

		/// <summary>
		/// Finds the handler by name and parameter count only, so an OnCollisionEnter declared
		/// without its Collision parameter is never called here, while Unity calls it.
		/// </summary>
		internal static void Send(Component c, string message, params object[] args)
		{
			var key = (c.GetType(), message);
			if (!messages.TryGetValue(key, out var method))
			{
				foreach (var m in c.GetType().GetMethods(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance))
					if (m.Name == message && m.GetParameters().Length == args.Length) method = m;
				messages[key] = method;
			}
			if (method == null) return;
			try
			{
				if (method.Invoke(c, args) is IEnumerator e) ((MonoBehaviour)c).StartCoroutine(e);
			}
			catch (TargetInvocationException e) { Report(e.InnerException); }
		}

		/// <summary>
		/// A script exception is printed as its type name and message only, without the stack trace
		/// that Unity logs.
		/// </summary>
		internal static void Report(Exception e) => Print(e.GetType().Name + ": " + e.Message);

		internal static void Step(Coroutine co)
		{
			try
			{
				if (!co.routine.MoveNext()) { co.done = true; return; }
			}
			catch (Exception e)
			{
				Report(e);
				co.done = true;
				return;
			}
			co.wait = co.routine.Current;
			co.frame = frame;
			if (co.wait is WaitForSeconds w) co.until = Time.time + w.seconds;
			(co.wait as WWW)?.Finish();
		}

		static bool Ready(Coroutine co) => co.wait is WaitForSeconds ? Time.time >= co.until - 0.0001f : !(co.wait is Coroutine c) || c.done;

		internal static void Fill(object o, int depth)
		{
			if (depth > 7) return;
			foreach (var f in o.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
			{
				var t = f.FieldType;
				bool list = t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>);
				if (!list && (!t.IsClass || t.IsArray || t == typeof(object) || typeof(Object).IsAssignableFrom(t)
					|| !t.IsDefined(typeof(SerializableAttribute), false) || t.GetConstructor(System.Type.EmptyTypes) == null)) continue;
				var v = f.GetValue(o);
				if (v == null) f.SetValue(o, v = Activator.CreateInstance(t));
				Fill(v, depth + 1);
			}
		}

		internal static GameObject Clone(GameObject g)
		{
			var copy = new GameObject(g.name + "(Clone)") { layer = g.layer, tag = g.tag, active = g.active };
			var t = copy.transform;
			t.position = g.transform.position;
			t.rotation = g.transform.rotation;
			t.localScale = g.transform.localScale;
			for (int i = 1; i < g.components.Count; i++)
			{
				var c = (Component)g.components[i].Copy();
				c.owner = copy;
				if (c is MonoBehaviour b) b.awake = b.started = false;
				if (c is Renderer r) r.materials = System.Array.ConvertAll(r.materials, m => (Material)m.Copy());
				copy.components.Add(c);
			}
			foreach (var c in copy.components.ToArray()) Wake(c);
			return copy;
		}

		// GUI
		internal static int Draw(string kind, string text, Rect r)
		{
			if (GUILayout.area is Rect a && (r.x >= a.width || r.y >= a.height || r.x + r.width <= 0 || r.y + r.height <= 0)) return -1;
			drawing.Add(new Control(drawing.Count, kind, text ?? ""));
			return drawing.Count - 1;
		}

		static string Plain(string text) => Regex.Replace(Regex.Replace(text, "</?(b|i|size|color|material|quad)(=[^>]*)?>", ""), @"\s+", " ").Trim();

		internal static bool Pressed(int index)
		{
			if (index < 0 || pressIndex < 0 || drawing[index].Kind != "button" || drawing[index].Text != pressText
				|| drawing.FindAll(k => k.Kind == "button" && k.Text == pressText).Count != pressNth) return false;
			pressIndex = -1;
			return true;
		}

		public static bool Click(string text)
		{
			text = Plain(text);
			var c = Controls.Find(k => k.Kind == "button" && Plain(k.Text) == text) ?? Controls.Find(k => k.Kind == "button" && Plain(k.Text).Contains(text));
			return c != null && Click(c.Index);
		}

		public static bool Click(int index)
		{
			if (index < 0 || index >= Controls.Count) return false;
			pressIndex = index;
			pressText = Controls[index].Text;
			pressNth = Controls.GetRange(0, index + 1).FindAll(k => k.Kind == "button" && k.Text == pressText).Count;
			hot = index + 1;
			down = held = true;
			pointed = null;
			return true;
		}

		public static void Type(string text) => typed = text;

		// the player's hand and the physics
		static void Press(GameObject g)
		{
			pointed = g;
			mouse = new Vector3(Screen.width / 2, Screen.height / 2, 0);
			down = held = true;
			Frame();
		}

		static void Release()
		{
			held = false;
			up = true;
			Frame();
			pointed = null;
		}

		public static void Touch(GameObject g)
		{
			Press(g);
			Release();
		}

		public static void Swipe(GameObject g, float dx, float dy)
		{
			Press(g);
			for (int i = 0; i < 5; i++)
			{
				mouse = mouse + new Vector3(dx / 5, dy / 5, 0);
				Frame();
			}
			Release();
		}

		/// <summary>
		/// Collisions happen only through this call, at the given speed; Unity raises
		/// OnCollisionEnter from its own physics step.
		/// </summary>
		public static void Collide(GameObject a, GameObject b, float speed)
		{
			SendAll(a, "OnCollisionEnter", new Collision(b, speed));
			SendAll(b, "OnCollisionEnter", new Collision(a, speed));
		}

		public static void Trigger(GameObject a, GameObject b, bool enter)
		{
			string message = enter ? "OnTriggerEnter" : "OnTriggerExit";
			// An object without a Collider gets one added so there is one to pass; Unity sends
			// trigger messages only between objects that already have colliders.
			SendAll(a, message, b.collider ?? (Collider)b.AddComponent(typeof(Collider)));
			SendAll(b, message, a.collider ?? (Collider)a.AddComponent(typeof(Collider)));
		}

		static void SendAll(GameObject g, string message, object arg)
		{
			foreach (var c in g.components.ToArray())
				if (c is MonoBehaviour b && Alive(b)) Send(b, message, arg);
		}
	}

	public class YieldInstruction { }

	public sealed class Coroutine : YieldInstruction
	{
		internal IEnumerator routine;
		internal MonoBehaviour owner;
		internal object wait;
		internal float until;
		internal int frame;
		internal bool done;
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}

	public sealed class WaitForEndOfFrame : YieldInstruction { }
}
