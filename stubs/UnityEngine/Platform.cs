// Stand-in for Unity's engine (UnityEngine), not Unity's code: input, time, storage and the device
// around the game. What leaves the game (an address, a quit, an Android call) is reported as a line.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	[AttributeUsage(AttributeTargets.Field)]
	public class HideInInspector : Attribute
	{
	}

	public enum KeyCode { None, Escape }

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position, deltaPosition;
	}

	/// <summary>Set by the host for each frame.</summary>
	public static class Input
	{
		static bool m_down, m_up;
		static KeyCode m_key;
		public static Vector3 mousePosition { get; private set; }
		public static Touch[] touches { get; private set; } = new Touch[0];
		public static int touchCount => touches.Length;
		public static bool GetMouseButtonDown(int button) => m_down;
		public static bool GetMouseButtonUp(int button) => m_up;
		public static bool GetKeyDown(KeyCode key) => m_key == key;

		/// <summary>The host's own: the next frame's input.</summary>
		public static void Set(bool down, bool up, Vector3 position, KeyCode key = KeyCode.None, params Touch[] frameTouches)
		{
			m_down = down;
			m_up = up;
			mousePosition = position;
			m_key = key;
			touches = frameTouches;
		}
	}

	public static class Time
	{
		public static float deltaTime;
	}

	public static class Random
	{
		static System.Random m_random = new System.Random();

		public static void InitState(int seed) => m_random = new System.Random(seed);

		/// <summary>The maximum is exclusive; an empty range gives the minimum.</summary>
		public static int Range(int min, int max) => max > min ? m_random.Next(min, max) : min;

		public static float Range(float min, float max) => min + (float)m_random.NextDouble() * (max - min);
	}

	public static class Debug
	{
		public static void Log(object message) => Host.logs.Add(message?.ToString());
	}

	/// <summary>Ints kept in one file in the working directory, written on Save.</summary>
	public static class PlayerPrefs
	{
		const string m_file = "PlayerPrefs.txt";
		static Dictionary<string, int> m_values;

		static Dictionary<string, int> values => m_values ??= File.Exists(m_file)
			? File.ReadAllLines(m_file).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
			: new Dictionary<string, int>();

		public static bool HasKey(string key) => values.ContainsKey(key);
		public static int GetInt(string key) => values.TryGetValue(key, out int value) ? value : 0;
		public static void SetInt(string key, int value) => values[key] = value;
		public static void Save() => File.WriteAllLines(m_file, values.Select(p => p.Key + "=" + p.Value));

		public static void DeleteAll()
		{
			values.Clear();
			File.Delete(m_file);
		}

		internal static void Reload() => m_values = null;
	}

	public enum SystemLanguage { English, French, German, Indonesian, Italian, Portuguese, Russian, Spanish, Unknown }

	public static class Application
	{
		/// <summary>PlayerPrefs are written on quit, as Unity does.</summary>
		public static void Quit()
		{
			PlayerPrefs.Save();
			Host.quit = true;
			Host.Report("quit");
		}

		public static void OpenURL(string url) => Host.Report("open " + url);

		/// <summary>Follows the process's culture, so LANG=de_DE.UTF-8 gives German.</summary>
		public static SystemLanguage systemLanguage =>
			Enum.TryParse(CultureInfo.GetCultureInfo(CultureInfo.CurrentUICulture.TwoLetterISOLanguageName).EnglishName, out SystemLanguage language)
				? language : SystemLanguage.Unknown;
	}

	public static class Screen
	{
		public static int width = 1280, height = 720;
	}

	public class YieldInstruction
	{
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}

	public sealed class WaitForEndOfFrame : YieldInstruction
	{
	}

	public sealed class WWWForm
	{
		internal readonly Dictionary<string, string> fields = new Dictionary<string, string>();
		internal readonly Dictionary<string, byte[]> files = new Dictionary<string, byte[]>();

		public void AddField(string fieldName, string value) => fields[fieldName] = value;

		public void AddBinaryData(string fieldName, byte[] contents, string fileName) => files[fieldName] = contents;
	}

	/// <summary>The Android side is a host: an object stands for what was asked, and a call is
	/// reported, nothing more.</summary>
	public class AndroidJavaObject
	{
		readonly string m_name;

		public AndroidJavaObject(string className) => m_name = className;

		public T GetStatic<T>(string fieldName) => (T)(object)new AndroidJavaObject(m_name + "." + fieldName);

		public void CallStatic(string methodName, params object[] args) =>
			Host.Report("android " + m_name + "." + methodName + "(" + string.Join(", ", args) + ")");

		public override string ToString() => m_name;
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className)
		{
		}
	}
}
