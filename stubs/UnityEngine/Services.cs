// Stand-in for Unity's platform services (PlayerPrefs, JsonUtility, Application, Handheld, Debug) and its web requests
// (UnityWebRequest, WWW): not Unity. There is no device or browser here, so what would open or vibrate is printed.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text.Json;

namespace UnityEngine
{
	/// <summary>Kept in PlayerPrefs.json under Application.persistentDataPath, written on Save.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, JsonElement> values;
		static string FilePath { get { return Path.Combine(Application.persistentDataPath, "PlayerPrefs.json"); } }

		static Dictionary<string, JsonElement> Values
		{
			get
			{
				if (values == null)
					values = File.Exists(FilePath) ? JsonSerializer.Deserialize<Dictionary<string, JsonElement>>(File.ReadAllText(FilePath)) : new Dictionary<string, JsonElement>();
				return values;
			}
		}

		public static bool HasKey(string key) { return Values.ContainsKey(key); }
		public static int GetInt(string key, int defaultValue = 0) { return Values.TryGetValue(key, out var v) && v.ValueKind == JsonValueKind.Number ? v.GetInt32() : defaultValue; }
		public static string GetString(string key, string defaultValue = "") { return Values.TryGetValue(key, out var v) && v.ValueKind == JsonValueKind.String ? v.GetString() : defaultValue; }
		public static void SetInt(string key, int value) { Values[key] = JsonSerializer.SerializeToElement(value); }
		public static void SetString(string key, string value) { Values[key] = JsonSerializer.SerializeToElement(value); }
		public static void DeleteAll() { values = new Dictionary<string, JsonElement>(); }

		public static void Save()
		{
			Directory.CreateDirectory(Application.persistentDataPath);
			File.WriteAllText(FilePath, JsonSerializer.Serialize(Values));
		}
	}

	/// <summary>Public fields to and from JSON.</summary>
	public static class JsonUtility
	{
		static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };
		public static T FromJson<T>(string json) { return JsonSerializer.Deserialize<T>(json, options); }
		public static string ToJson(object obj) { return JsonSerializer.Serialize(obj, obj.GetType(), options); }
	}

	public static class Application
	{
		public static int targetFrameRate = -1;

		/// <summary>The folder that PERSISTENT_DATA_PATH names, else one under the user's home.</summary>
		public static string persistentDataPath
		{
			get
			{
				var path = Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH");
				return string.IsNullOrEmpty(path) ? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".local", "share", "unity-game") : path;
			}
		}

		public static void OpenURL(string url) { Console.WriteLine("[Application] open URL: " + url); }
	}

	public static class Handheld
	{
		public static void Vibrate() { Console.WriteLine("[Handheld] vibrate"); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
		public static void LogFormat(string format, params object[] args) { Console.WriteLine(format, args); }
	}

	/// <summary>Yielded by a coroutine; the stand-in's requests finish before it is returned.</summary>
	public class AsyncOperation : YieldInstruction
	{
		public bool isDone { get { return true; } }
	}

	/// <summary>Makes its HTTP GET at once; failures come back in error.</summary>
	public class WWW
	{
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
		public string url, text, error;
		internal bool httpError;

		public WWW(string url)
		{
			this.url = url;
			try
			{
				using (var response = client.GetAsync(url).GetAwaiter().GetResult())
				{
					text = response.Content.ReadAsStringAsync().GetAwaiter().GetResult();
					httpError = !response.IsSuccessStatusCode;
					if (httpError) error = (int)response.StatusCode + " " + response.ReasonPhrase;
				}
			}
			catch (Exception e)
			{
				error = e.Message;
			}
		}
	}
}

namespace UnityEngine.Networking
{
	public class DownloadHandler
	{
		public string text;
	}

	public class UnityWebRequestAsyncOperation : AsyncOperation { }

	public class UnityWebRequest : System.IDisposable
	{
		public string url, error;
		public bool isNetworkError, isHttpError;
		public DownloadHandler downloadHandler = new DownloadHandler();

		public static UnityWebRequest Get(string uri) { return new UnityWebRequest { url = uri }; }

		public UnityWebRequestAsyncOperation SendWebRequest()
		{
			var www = new WWW(url);
			downloadHandler.text = www.text;
			error = www.error;
			isHttpError = www.httpError;
			isNetworkError = error != null && !isHttpError;
			return new UnityWebRequestAsyncOperation();
		}

		public void Dispose() { }
	}
}
