// Stand-in for the Unity engine's runtime services (Screen, Time, Input, Application, AudioListener,
// QualitySettings, SystemInfo): only the members the game's scripts call. Not the engine: there is no
// device, window, sound or browser; time and input come from Engine's frames.
using System;

namespace UnityEngine
{
	public static class Screen
	{
		public static int width { get { return 800; } }
		public static int height { get { return 480; } }
	}

	public static class Time
	{
		public static float time { get; internal set; }
		public static float timeScale { get; set; } = 1;
		public static float deltaTime { get; internal set; }
		public static float smoothDeltaTime { get { return deltaTime; } }
	}

	public enum KeyCode { UpArrow, DownArrow, LeftArrow, RightArrow, Space, R, Escape }

	public static class Input
	{
		public static bool GetKeyDown(KeyCode key) { return Engine.down.Contains(key); }
		public static bool GetKeyDown(string name) { return GetKeyDown((KeyCode)Enum.Parse(typeof(KeyCode), name, true)); }
		public static bool GetKey(KeyCode key) { return Engine.held.Contains(key) || GetKeyDown(key); }
	}

	public enum RuntimePlatform { LinuxPlayer, Android, OSXWebPlayer, WindowsWebPlayer, OSXDashboardPlayer }

	public static class Application
	{
		public static RuntimePlatform platform { get; set; }
		public static string absoluteURL { get { return string.Empty; } }
		public static string unityVersion { get { return "4 (engine stand-in)"; } }

		/// <summary>The level loads at the end of the current frame.</summary>
		public static void LoadLevel(string name) { Engine.levelToLoad = name; }
		public static void OpenURL(string url) { Console.WriteLine("OpenURL: would open " + url); }
		/// <summary>Prints what it would do and tells the host to stop.</summary>
		public static void Quit()
		{
			Console.WriteLine("Quit: the application closes");
			Engine.quit = true;
		}
	}

	public static class AudioListener
	{
		public static float volume { get; set; } = 1;
		public static bool pause { get; set; }
	}

	public static class QualitySettings
	{
		private static int level = 3;

		public static string[] names { get { return new[] { "Fastest", "Fast", "Simple", "Good", "Beautiful", "Fantastic" }; } }
		public static int GetQualityLevel() { return level; }
		public static void IncreaseLevel() { level = Math.Min(level + 1, names.Length - 1); }
		public static void DecreaseLevel() { level = Math.Max(level - 1, 0); }
	}

	public static class SystemInfo
	{
		public static string graphicsDeviceName { get { return "No graphics device (engine stand-in)"; } }
		public static int graphicsMemorySize { get { return 0; } }
		public static string graphicsDeviceVersion { get { return "none"; } }
		public static string graphicsDeviceVendor { get { return "none"; } }
		public static bool supportsShadows { get { return false; } }
		public static bool supportsImageEffects { get { return false; } }
		public static bool supportsRenderTextures { get { return false; } }
	}
}
