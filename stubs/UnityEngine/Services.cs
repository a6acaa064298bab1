// Stand-in for Unity's services: Time, Input, Application, Debug, PlayerPrefs (kept in a file),
// WWW and WWWForm (a real HTTP POST), Social (the sign-in stand-in) and UnityAnalytics.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Text.Json;

namespace UnityEngine
{
	/// <summary>Simulated time, advanced by Engine.Frame.</summary>
	public static class Time
	{
		internal static double elapsed;
		public static float deltaTime { get; internal set; }
		public static float time => (float)elapsed;
	}

	public enum KeyCode { Escape }

	/// <summary>Set by the host for one frame.</summary>
	public static class Input
	{
		static readonly HashSet<KeyCode> keysDown = new HashSet<KeyCode>();
		static bool mouseDown, mouseHeld;

		public static bool GetKeyDown(KeyCode key) => keysDown.Contains(key);
		public static bool GetMouseButton(int button) => button == 0 && mouseHeld;
		public static bool GetMouseButtonDown(int button) => button == 0 && mouseDown;

		public static void PressKey(KeyCode key) => keysDown.Add(key);
		public static void Tap() => mouseDown = mouseHeld = true;

		internal static void EndFrame()
		{
			keysDown.Clear();
			mouseDown = mouseHeld = false;
		}
	}

	public static class Application
	{
		public static void OpenURL(string url) => Console.WriteLine("OpenURL: " + url);
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
		public static void LogError(object message) => Console.WriteLine("Error: " + message);
	}

	/// <summary>Kept in a JSON file (PLAYERPREFS_FILE, else playerprefs.json), written on each change.</summary>
	public static class PlayerPrefs
	{
		static string path;
		static Dictionary<string, string> values;

		public static string FilePath
		{
			get => path;
			set
			{
				path = value;
				values = File.Exists(path) ? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(path)) : new Dictionary<string, string>();
			}
		}

		static Dictionary<string, string> Values
		{
			get
			{
				if (values == null) FilePath = Environment.GetEnvironmentVariable("PLAYERPREFS_FILE") ?? "playerprefs.json";
				return values;
			}
		}

		public static bool HasKey(string key) => Values.ContainsKey(key);
		public static int GetInt(string key, int defaultValue = 0) => Values.TryGetValue(key, out var v) && int.TryParse(v, out int i) ? i : defaultValue;
		public static string GetString(string key, string defaultValue = "") => Values.TryGetValue(key, out var v) ? v : defaultValue;
		public static void SetInt(string key, int value) => SetString(key, value.ToString());

		public static void SetString(string key, string value)
		{
			Values[key] = value;
			File.WriteAllText(path, JsonSerializer.Serialize(values));
		}
	}

	public class WWWForm
	{
		internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
		public void AddField(string fieldName, string value) => fields.Add(new KeyValuePair<string, string>(fieldName, value));
	}

	/// <summary>
	/// A real HTTP POST of the form, url-encoded, done before the coroutine that yields it resumes,
	/// through the proxy that http_proxy names, if any.
	/// </summary>
	public class WWW
	{
		public string text = "";
		public string error;

		public WWW(string url, WWWForm form)
		{
			string proxy = Environment.GetEnvironmentVariable("http_proxy");
			var handler = new HttpClientHandler { UseProxy = !string.IsNullOrEmpty(proxy), Proxy = string.IsNullOrEmpty(proxy) ? null : new WebProxy(proxy) };
			using var client = new HttpClient(handler) { Timeout = TimeSpan.FromSeconds(10) };
			try
			{
				using var response = client.PostAsync(url, new FormUrlEncodedContent(form.fields)).GetAwaiter().GetResult();
				text = response.Content.ReadAsStringAsync().GetAwaiter().GetResult();
				if (!response.IsSuccessStatusCode)
					error = (int)response.StatusCode + " " + response.ReasonPhrase;
			}
			catch (Exception e)
			{
				error = e.Message;
			}
		}
	}

	/// <summary>
	/// The sign-in stand-in: a player is signed in when the environment variable SOCIAL_USER holds
	/// its id; reports are answered true only for a signed-in player and logged.
	/// </summary>
	public static class Social
	{
		public static LocalUser localUser { get; } = new LocalUser();

		public static void ReportScore(long score, string board, Action<bool> callback)
		{
			Debug.Log("Social: score " + score + " to " + board + (localUser.authenticated ? "" : " (not signed in)"));
			callback(localUser.authenticated);
		}

		public static void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			Debug.Log("Social: achievement " + achievementID + " at " + progress + (localUser.authenticated ? "" : " (not signed in)"));
			callback(localUser.authenticated);
		}

		public static void ShowLeaderboardUI() => Debug.Log("Social: leaderboard shown");

		public class LocalUser
		{
			public string id { get; private set; }
			public bool authenticated => !string.IsNullOrEmpty(id);

			public void Authenticate(Action<bool> callback)
			{
				id = Environment.GetEnvironmentVariable("SOCIAL_USER");
				Debug.Log(authenticated ? "Social: signed in as " + id : "Social: sign-in failed");
				callback(authenticated);
			}
		}
	}
}

namespace UnityEngine.Cloud.Analytics
{
	public static class UnityAnalytics
	{
		public static void StartSDK(string projectId) => Debug.Log("Analytics: started for project " + projectId);
	}
}
