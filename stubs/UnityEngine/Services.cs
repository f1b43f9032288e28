// Stands in for Unity 4's services: Application, Time, Screen, Input, Physics, PlayerPrefs, Resources, Debug and WWW.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net.Http;
using System.Text.Json;

namespace UnityEngine
{
	public enum SystemLanguage { Afrikaans, Arabic, Basque, Belarusian, Bulgarian, Catalan, Chinese, Czech, Danish, Dutch, English, Estonian, Faroese, Finnish, French, German, Greek, Hebrew, Hugarian, Icelandic, Indonesian, Italian, Japanese, Korean, Latvian, Lithuanian, Norwegian, Polish, Portuguese, Romanian, Russian, SerboCroatian, Slovak, Slovenian, Spanish, Swedish, Thai, Turkish, Ukrainian, Vietnamese, Unknown }

	public static class Application
	{
		public static void LoadLevel(string name)
		{
			if (Engine.builders.ContainsKey(name)) Engine.nextLevel = name;
			else Engine.Print("Level '" + name + "' (-1) couldn't be loaded because it has not been added to the build settings.");
		}
		public static void LoadLevel(int index) => LoadLevel(index >= 0 && index < Engine.scenes.Count ? Engine.scenes[index] : index.ToString());
		public static string loadedLevelName => Engine.levelName;
		public static int loadedLevel => Engine.scenes.IndexOf(Engine.levelName);
		public static float GetStreamProgressForLevel(string name) => Engine.builders.ContainsKey(name) ? 1 : 0;
		public static void OpenURL(string url) => Engine.Print("OpenURL: " + url);
		/// <summary>
		/// Only prints the script; Unity runs it in the hosting web page.
		/// </summary>
		public static void ExternalEval(string script) => Engine.Print("OpenURL: " + script);
		public static void Quit() => Engine.QuitRequested = true;
		public static string persistentDataPath => Engine.DataPath;
		public static SystemLanguage systemLanguage =>
			Enum.TryParse(CultureInfo.CurrentCulture.EnglishName.Split(" (")[0], out SystemLanguage l) ? l : SystemLanguage.Unknown;
		/// <summary>
		/// Empty body: no file is written, while Unity saves a PNG screenshot.
		/// </summary>
		public static void CaptureScreenshot(string filename) { }
	}

	public static class Time
	{
		public static float time => Engine.frame * deltaTime;
		/// <summary>
		/// Fixed step, so Time.time is just frames times 0.02; in Unity deltaTime varies per frame.
		/// </summary>
		public static float deltaTime => 0.02f;
		public static float timeSinceLevelLoad => (Engine.frame - Engine.levelFrame) * deltaTime;
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed size, unlike Unity, which reports the real window or display resolution.
		/// </summary>
		public static int width => 800;
		public static int height => 480;
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 deltaPosition;
	}

	public static class Input
	{
		/// <summary>
		/// Only button 0 can ever report true; Unity also reports the right and middle buttons.
		/// </summary>
		public static bool GetMouseButtonDown(int button) => button == 0 && Engine.down;
		public static bool GetMouseButton(int button) => button == 0 && Engine.held;
		public static bool GetMouseButtonUp(int button) => button == 0 && Engine.up;
		public static Vector3 mousePosition => Engine.mouse;
		/// <summary>
		/// Always empty, so touch input never arrives, unlike Unity on touch devices.
		/// </summary>
		public static Touch[] touches => new Touch[0];
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
	}

	public struct RaycastHit
	{
		public Transform transform;
	}

	public static class Physics
	{
		/// <summary>
		/// The ray is ignored: it hits whatever object the engine marks as pointed at, whereas
		/// Unity tests the ray against colliders.
		/// </summary>
		public static bool Raycast(Ray ray, out RaycastHit hit)
		{
			var g = Engine.pointed;
			hit = new RaycastHit();
			if (!g || !g.activeSelf) return false;
			hit.transform = g.transform;
			return true;
		}
	}

	public class Collision
	{
		public Vector3 relativeVelocity;
		public GameObject gameObject;
		internal Collision(GameObject other, float speed)
		{
			gameObject = other;
			relativeVelocity = new Vector3(0, 0, speed);
		}
		public Transform transform => gameObject.transform;
		public Collider collider => gameObject.collider;
	}

	public static class PlayerPrefs
	{
		internal static Dictionary<string, string> values;
		static string file;
		static Dictionary<string, string> Values
		{
			get
			{
				string f = Path.Combine(Engine.DataPath, "PlayerPrefs.json");
				if (values == null || file != f)
				{
					file = f;
					values = File.Exists(f) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(f)) : new Dictionary<string, string>();
				}
				return values;
			}
		}
		static void Set(string key, string value)
		{
			Values[key] = value;
			Directory.CreateDirectory(Engine.DataPath);
			File.WriteAllText(file, JsonSerializer.Serialize(values));
		}
		public static int GetInt(string key, int defaultValue = 0) => Values.TryGetValue(key, out var v) && int.TryParse(v, out int i) ? i : defaultValue;
		public static void SetInt(string key, int value) => Set(key, value.ToString());
		public static string GetString(string key, string defaultValue = "") => Values.TryGetValue(key, out var v) ? v : defaultValue;
		public static void SetString(string key, string value) => Set(key, value);
	}

	public static class Resources
	{
		public static Object Load(string path, Type systemTypeInstance = null)
		{
			var type = systemTypeInstance ?? typeof(Object);
			if (Engine.prefabs.TryGetValue(path, out var asset)) return type.IsInstanceOfType(asset) ? asset : null;
			var dir = Path.Combine(AppContext.BaseDirectory, "Assets", "Resources", Path.GetDirectoryName(path));
			var files = Directory.Exists(dir) ? Directory.GetFiles(dir, Path.GetFileName(path) + ".*") : new string[0];
			if (files.Length == 0 || !type.IsAssignableFrom(typeof(TextAsset))) return null;
			return new TextAsset { name = Path.GetFileName(path), text = File.ReadAllText(files[0]) };
		}
	}

	public static class Debug
	{
		public static void Log(object message) => Engine.Print("Log: " + message);
	}

	public class WWWForm
	{
		internal List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
		public void AddField(string fieldName, string value) => fields.Add(new KeyValuePair<string, string>(fieldName, value));
		public void AddField(string fieldName, int i) => AddField(fieldName, i.ToString());
	}

	public class WWW
	{
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(20) };
		readonly System.Threading.Tasks.Task<HttpResponseMessage> request;
		string body, failure;
		bool finished;

		public WWW(string url) : this(url, null) { }
		public WWW(string url, WWWForm form)
		{
			request = form == null ? client.GetAsync(url) : client.PostAsync(url, new FormUrlEncodedContent(form.fields));
		}
		public bool isDone => request.IsCompleted;
		public string text => isDone ? Finish().body : "";
		public string error => isDone ? Finish().failure : null;

		internal WWW Finish()
		{
			if (finished) return this;
			finished = true;
			try
			{
				var response = request.Result;
				body = response.Content.ReadAsStringAsync().Result;
				if (!response.IsSuccessStatusCode) failure = (int)response.StatusCode + " " + response.ReasonPhrase;
			}
			catch (Exception e)
			{
				body = "";
				failure = (e.InnerException ?? e).Message;
			}
			return this;
		}
	}

	public sealed class HideInInspector : Attribute { }
}

namespace UnityEngine.SocialPlatforms
{
	public interface ILocalUser { }
}
