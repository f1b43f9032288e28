// Stands in for the Facebook SDK for Unity: login, profile, friends, scores, pictures, requests, uploads and payments, from a people file.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using UnityEngine;

namespace Facebook
{
	public enum HttpMethod { GET, POST }

	public delegate void FacebookDelegate(FBResult result);

	public class FBResult
	{
		public string Text, Error;
		public Texture2D Texture;
	}

	public static class FB
	{
		static List<string[]> people = new List<string[]>();
		static Dictionary<string, int> scores = new Dictionary<string, int>();
		static int lastId;
		public static bool AcceptLogin = true, IsInitialized, IsLoggedIn;
		public static string UserId;
		public static int Invitations, Uploads;

		// Lines: id;full name;email;gender;score (0: none). The first logs in, the others are friends. An empty field is left out of the profile, as one not granted.
		public static void Reset(string peopleFile)
		{
			people.Clear();
			scores.Clear();
			foreach (string line in File.ReadAllLines(peopleFile))
			{
				string[] p = line.Split(';');
				if (p.Length < 5) continue;
				people.Add(p);
				if (p[4] != "0") scores[p[0]] = int.Parse(p[4]);
			}
			AcceptLogin = true;
			IsInitialized = IsLoggedIn = false;
			UserId = null;
			lastId = Invitations = Uploads = 0;
			Canvas.paid = false;
		}

		public static void Init(Action onInitComplete)
		{
			IsInitialized = true;
			onInitComplete();
		}

		public static void Login(string scope, FacebookDelegate callback)
		{
			IsLoggedIn = AcceptLogin;
			UserId = IsLoggedIn ? people[0][0] : null;
			callback(IsLoggedIn ? Answer(new { user_id = UserId, access_token = "token" + UserId }) : Answer(new { cancelled = true }));
		}

		/// <summary>
		/// It answers from the people file and calls back before returning, whereas the Facebook
		/// SDK sends the request over the network and calls back later.
		/// </summary>
		public static void API(string query, HttpMethod method, FacebookDelegate callback, Dictionary<string, string> formData = null)
		{
			string[] q = query.Split('?');
			string path = q[0];
			FBResult r = new FBResult();
			if (!IsLoggedIn)
				r.Error = "An active access token must be used";
			else if (path == "/me")
			{
				string[] me = people[0];
				Dictionary<string, object> all = new Dictionary<string, object> {
					{ "id", me[0] }, { "first_name", me[1].Split(' ')[0] }, { "name", me[1] }, { "email", me[2] }, { "gender", me[3] },
					{ "currency", new { user_currency = "USD", currency_exchange_inverse = 1.0 } },
					{ "payment_mobile_pricepoints", new { mobile_country = "US", pricepoints = new object[0] } } };
				Dictionary<string, object> d = new Dictionary<string, object>();
				foreach (string f in (q.Length > 1 ? q[1].Replace("fields=", "") : "id,name").Split(','))
					if (!"".Equals(all[f])) d[f] = all[f];
				r.Text = JsonSerializer.Serialize(d);
			}
			else if (path == "/me/friends")
			{
				List<object> data = new List<object>();
				for (int i = 1; i < people.Count; i++)
					data.Add(new { id = people[i][0], name = people[i][1] });
				r = Answer(new { data });
			}
			else if (path == "/app/scores")
			{
				List<object> data = new List<object>();
				foreach (string[] p in people)
					if (scores.ContainsKey(p[0]))
						data.Add(new { user = new { id = p[0], name = p[1] }, score = scores[p[0]] });
				r = Answer(new { data });
			}
			else if (path == "/me/scores" && method == HttpMethod.POST)
			{
				scores[UserId] = int.Parse(formData["score"]);
				r.Text = "true";
			}
			else if (path == "/me/photos" && method == HttpMethod.POST)
			{
				Uploads++;
				r = Answer(new { id = "photo" + ++lastId });
			}
			else if (path.EndsWith("/picture") && people.Exists(p => "/" + p[0] + "/picture" == path))
			{
				// A known id's picture is a blank 50 by 50 texture named by the id, not the real
				// profile picture.
				r.Texture = new Texture2D(50, 50);
				r.Texture.name = path.Split('/')[1];
			}
			else
				r.Error = "Unsupported request: " + query;
			if (callback != null) callback(r);
		}

		public static void AppRequest(string message, string title, FacebookDelegate callback)
		{
			List<string> to = new List<string>();
			for (int i = 1; i < people.Count; i++)
				to.Add(people[i][0]);
			if (IsLoggedIn) Invitations++;
			callback(IsLoggedIn ? Answer(new { request = "request" + ++lastId, to }) : new FBResult { Error = "Not logged in" });
		}

		static FBResult Answer(object o)
		{
			return new FBResult { Text = JsonSerializer.Serialize(o) };
		}

		public static class Canvas
		{
			internal static bool paid;

			// Only tests call this: the next payment or subscription goes through.
			public static void NextPaid()
			{
				paid = true;
			}

			/// <summary>
			/// No payment dialog opens here: a payment goes through only after NextPaid and only
			/// while logged in; otherwise it answers as a cancelled order.
			/// </summary>
			public static void Pay(string product, string action, int quantity, FacebookDelegate callback)
			{
				bool ok = paid && IsLoggedIn;
				paid = false;
				callback(ok ? Answer(new { payment_id = ++lastId, product, action, quantity, status = "completed" })
					: Answer(new { error_code = 1383010, error_message = "User canceled the order." }));
			}
		}
	}
}

namespace Facebook.MiniJSON
{
	public static class Json
	{
		public static object Deserialize(string json)
		{
			return Value(JsonDocument.Parse(json).RootElement);
		}

		static object Value(JsonElement e)
		{
			switch (e.ValueKind)
			{
				case JsonValueKind.Object:
					Dictionary<string, object> d = new Dictionary<string, object>();
					foreach (JsonProperty p in e.EnumerateObject()) d[p.Name] = Value(p.Value);
					return d;
				case JsonValueKind.Array:
					List<object> l = new List<object>();
					foreach (JsonElement i in e.EnumerateArray()) l.Add(Value(i));
					return l;
				case JsonValueKind.String: return e.GetString();
				case JsonValueKind.Number: return e.TryGetInt64(out long n) ? (object)n : e.GetDouble();
				case JsonValueKind.True: return true;
				case JsonValueKind.False: return false;
			}
			return null;
		}
	}
}
