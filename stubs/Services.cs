// Stand-in for Unity's static services (Time, Input, KeyCode, Screen, Application, Debug, PlayerPrefs,
// Resources). Input is set by player/ and the tests and lasts one frame; PlayerPrefs live in memory;
// Resources hands out what player/ registers under a name.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum KeyCode
	{
		Space,
		Escape,
		Q,
		R
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get; internal set; }
	}

	public static class Input
	{
		static HashSet<KeyCode> sKeysDown = new HashSet<KeyCode>();
		static bool sMouseUp;

		public static Vector3 mousePosition { get; set; }
		public static Vector3 acceleration { get; set; }

		public static bool GetKeyDown(KeyCode key)
		{
			return sKeysDown.Contains(key);
		}

		public static bool GetKeyDown(string name)
		{
			KeyCode lKey;
			return Enum.TryParse(name, true, out lKey) && GetKeyDown(lKey);
		}

		public static bool GetMouseButtonUp(int button)
		{
			return button == 0 && sMouseUp;
		}

		// For player/ and the tests: down, or released, for the next frame only.
		public static void PressKey(KeyCode key)
		{
			sKeysDown.Add(key);
		}

		public static void ReleaseMouse(Vector3 position)
		{
			mousePosition = position;
			sMouseUp = true;
		}

		internal static void endFrame()
		{
			sKeysDown.Clear();
			sMouseUp = false;
		}

		internal static void reset()
		{
			endFrame();
			mousePosition = Vector3.zero;
			acceleration = Vector3.zero;
		}
	}

	public static class Screen
	{
		public static int width { get { return 800; } }
		public static int height { get { return 480; } }
	}

	public static class Application
	{
		public static int targetFrameRate { get; set; }

		// Set by Quit: player/ ends its loop.
		public static bool quitRequested { get; private set; }

		public static void Quit()
		{
			quitRequested = true;
		}

		internal static void reset()
		{
			quitRequested = false;
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	public static class PlayerPrefs
	{
		static Dictionary<string, int> sInts = new Dictionary<string, int>();

		public static int GetInt(string key)
		{
			int lValue;
			return sInts.TryGetValue(key, out lValue) ? lValue : 0;
		}

		public static void SetInt(string key, int value)
		{
			sInts[key] = value;
		}

		public static void DeleteAll()
		{
			sInts.Clear();
		}
	}

	public static class Resources
	{
		static Dictionary<string, Object> sAssets = new Dictionary<string, Object>();

		public static Object Load(string path)
		{
			Object lAsset;
			return sAssets.TryGetValue(path, out lAsset) ? lAsset : null;
		}

		// For player/: what Load returns for that name.
		public static void Add(string path, Object asset)
		{
			sAssets[path] = asset;
		}

		internal static void reset()
		{
			sAssets.Clear();
		}
	}
}
