// Stand-in for the Unity engine (UnityEngine): saved prefs, resources, web requests and the Java
// bridge of an Android device. Unity itself can't be had here.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text.Json;
using System.Threading.Tasks;

namespace UnityEngine
{
	/// <summary>Kept in a JSON file, so a restart finds what was saved.</summary>
	public static class PlayerPrefs
	{
		static string path = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.json");
		static Dictionary<string, string> values;

		public static string FilePath { get { return path; } set { path = value; values = null; } }

		static Dictionary<string, string> Values
		{
			get { return values ?? (values = File.Exists(path) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(path)) : new Dictionary<string, string>()); }
		}

		public static bool HasKey(string key) { return Values.ContainsKey(key); }
		public static string GetString(string key, string defaultValue = "") { return Values.TryGetValue(key, out string v) ? v : defaultValue; }
		public static void SetString(string key, string value) { Values[key] = value; }
		public static void Save() { File.WriteAllText(path, JsonSerializer.Serialize(Values)); }
	}

	/// <summary>Prefabs the host registers by path; text data from the Resources folder; sprites are blank placeholders, as the art is missing.</summary>
	public static class Resources
	{
		static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

		public static void Register(string path, GameObject prefab)
		{
			Engine.MakeAsset(prefab);
			assets[path] = prefab;
		}

		public static Object Load(string path) { return Load<Object>(path); }

		public static T Load<T>(string path) where T : Object
		{
			if (assets.TryGetValue(path, out Object asset)) return asset as T;
			if (typeof(T) == typeof(Sprite)) return new Sprite { name = path } as T;
			string file = Path.Combine(AppContext.BaseDirectory, "Resources", path);
			string found = Directory.Exists(Path.GetDirectoryName(file)) ? Directory.GetFiles(Path.GetDirectoryName(file), Path.GetFileName(file) + ".*").FirstOrDefault() : null;
			return found == null ? null : new TextAsset { name = path, text = File.ReadAllText(found) } as T;
		}
	}

	/// <summary>A real HTTP request, answered on a worker thread; the scripts poll isDone.</summary>
	public class WWW
	{
		static readonly HttpClient client = new HttpClient();
		readonly Task<string[]> reply;

		public WWW(string url) : this(url, null, null) { }
		public WWW(string url, byte[] body) : this(url, body, null) { }

		public WWW(string url, byte[] body, Dictionary<string, string> headers)
		{
			reply = Task.Run(async () =>
			{
				try
				{
					HttpRequestMessage request = new HttpRequestMessage(body == null ? HttpMethod.Get : HttpMethod.Post, url);
					if (body != null) request.Content = new ByteArrayContent(body);
					if (headers != null)
						foreach (KeyValuePair<string, string> h in headers)
							if (!request.Headers.TryAddWithoutValidation(h.Key, h.Value)) request.Content.Headers.TryAddWithoutValidation(h.Key, h.Value);
					HttpResponseMessage response = await client.SendAsync(request);
					string text = await response.Content.ReadAsStringAsync();
					return new[] { text, response.IsSuccessStatusCode ? null : (int)response.StatusCode + " " + response.ReasonPhrase };
				}
				catch (Exception e)
				{
					return new[] { "", e.Message };
				}
			});
		}

		public bool isDone { get { return reply.IsCompleted; } }
		public string text { get { return isDone ? reply.Result[0] : ""; } }
		public string error { get { return isDone ? reply.Result[1] : null; } }
	}

	/// <summary>
	/// The device stand-in: the Java side answers what the host or a test set for
	/// "class.member", else the default of the type asked for. Each call is kept and logged.
	/// </summary>
	public class AndroidJavaObject
	{
		public static Dictionary<string, object> Answers = new Dictionary<string, object>();
		public static List<string> Calls = new List<string>();
		readonly string className;

		public AndroidJavaObject(string className, params object[] args) { this.className = className; }

		public T Call<T>(string methodName, params object[] args) { return Answer<T>(methodName, args); }
		public void Call(string methodName, params object[] args) { Answer<object>(methodName, args); }
		public T CallStatic<T>(string methodName, params object[] args) { return Answer<T>(methodName, args); }
		public T GetStatic<T>(string fieldName) { return Answer<T>(fieldName, new object[0]); }
		public override string ToString() { return className; }

		T Answer<T>(string member, object[] args)
		{
			string key = className + "." + member;
			Calls.Add(key);
			Debug.Log("[device] " + key + "(" + string.Join(", ", args) + ")");
			if (Answers.TryGetValue(key, out object value)) return (T)Convert.ChangeType(value, typeof(T));
			return typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject(key) : default(T);
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}
}
