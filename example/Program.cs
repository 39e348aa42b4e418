// The host's part, in place of the Unity player: builds what each scene would hold from the game's
// scripts, loads the main menu, and runs frames and input from typed commands.
using System;
using System.Globalization;
using System.Reflection;
using UnityEngine;

public static class Program
{
	/// <summary>
	/// Race fills this each time it builds the race scene. Car copies waypoint 0's heading, and Add
	/// gives this same array to every Transform[] field, so both need Race to have filled it first.
	/// </summary>
	private static Transform[] waypoints;

	public static void Main(string[] args)
	{
		// Scenes must be registered before the first Load, which only reports an unknown name and
		// builds nothing.
		Register();
		// The word android anywhere in the arguments switches the platform; without it the
		// platform stays as it was.
		if (Array.IndexOf(args, "android") >= 0)
			Application.platform = RuntimePlatform.Android;
		Engine.Load("MainMenu");
		Console.WriteLine("Commands: frames N, click NAME, key NAME, hold NAME, release NAME, slide V, enter OBJECT COLLIDER, exit OBJECT COLLIDER, place OBJECT X Z HEADING, where OBJECT, gui, gizmos, quit");
		string line;
		// The loop stops when a command has made the game quit (checked before the next line is
		// read), when input ends, or on a quit line.
		while (!Engine.quit && (line = Console.ReadLine()) != null && line.Trim() != "quit")
		{
			try
			{
				// A missing word, a bad number or key name, or an object name that Find cannot
				// match throws inside Command; the message is printed and the next line is read.
				Command(line);
			}
			catch (Exception e)
			{
				Console.WriteLine("Could not do '" + line.Trim() + "': " + e.Message);
			}
		}
	}

	public static void Register()
	{
		Engine.Register("MainMenu", () => Add<MainMenuScript>(new GameObject("Menu")));
		// Add fills only Texture, GUISkin, Transform[] and GUITexture fields, so the picker's car
		// object and its three looks are set here by hand.
		Engine.Register("CarSelect", () =>
		{
			SceneGUI picker = Add<SceneGUI>(new GameObject("Picker"));
			picker.ga = new GameObject("Car");
			picker.ga.AddComponent<Renderer>();
			picker.mats = new[] { new Material { name = "carLook0" }, new Material { name = "carLook1" }, new Material { name = "carLook2" } };
		});
		Engine.Register("KhandalaScene4", Race);
		// Both results scenes hold the same screen.
		Action results = () => Add<GameOverScript>(new GameObject("Results"));
		Engine.Register("GameOver", results);
		Engine.Register("GameOver1", results);
	}

	/// <summary>
	/// A closed loop of 40 waypoints, radius 200, each facing along the track; they are the safe
	/// points too. The cars start at waypoint 0, the rivals beside the player.
	/// </summary>
	private static void Race()
	{
		GameObject track = new GameObject("Waypoints");
		track.AddComponent<DrawWaypointGizmos_Script>();
		waypoints = new Transform[40];
		for (int i = 0; i < waypoints.Length; i++)
		{
			// Index i sits i × 9 degrees round the circle: waypoint 0 at (0, 0, 200), waypoint 10
			// at (200, 0, 0).
			double angle = i * 2 * Math.PI / waypoints.Length;
			waypoints[i] = new GameObject("Waypoint" + i).transform;
			waypoints[i].parent = track.transform;
			waypoints[i].position = new Vector3(200 * (float)Math.Sin(angle), 0, 200 * (float)Math.Cos(angle));
			// A heading of i × 9 + 90 points toward the next index: waypoint 0 faces 90, forward
			// (1, 0, 0); waypoint 10 faces 180, forward (0, 0, -1).
			waypoints[i].rotation = Quaternion.Euler(0, i * 360f / waypoints.Length + 90, 0);
		}
		// At waypoint 0 the track runs along x, so the z values 200, 206, 212 and 194 set the four
		// cars side by side across it.
		GameObject car = Car("Player", "P_Main_Body", 200);
		// Only the player gets a Rigidbody, so frames move it alone. The rivals stay where Car
		// puts them unless a place command moves them.
		car.AddComponent<Rigidbody>();
		car.AddComponent<CarControl>();
		Add<DirectionScript>(car);
		Add<PlayerPosition>(car);
		Add<Enemy1PositionScript>(Car("Enemy1", "E1_Main_Body", 206));
		Add<Enemy2PositionScript>(Car("Enemy2", "E2_Main_Body", 212));
		Add<Enemy3PositionScript>(Car("Enemy3", "E3_Main_Body", 194));
		// Add returns the script, so the collider goes onto the same trigger object, which enter
		// and exit commands name.
		Add<Lap2Script>(new GameObject("LapTrigger")).gameObject.AddComponent<Collider>();
		Add<PreLapScript>(new GameObject("PreLapTrigger")).gameObject.AddComponent<Collider>();
		GameObject hud = new GameObject("HUD");
		Add<HUDScript>(hud);
		Add<GameOverlay>(hud);
		Add<ExitScript>(hud);
		GameObject smoke = new GameObject("Smoke");
		smoke.AddComponent<ParticleRenderer>();
		smoke.AddComponent<EllipsoidParticleEmitter>();
		Add<ParticleRenderScript>(smoke).mats = new[] { new Material { name = "smokeThick" }, new Material { name = "smokeThin" } };
	}

	private static GameObject Car(string name, string body, float z)
	{
		GameObject car = new GameObject(name);
		car.transform.position = new Vector3(0, 0, z);
		car.transform.rotation = waypoints[0].rotation;
		// This child's name is the collider name that enter and exit commands use, as in enter
		// LapTrigger P_Main_Body.
		GameObject collider = new GameObject(body);
		collider.transform.parent = car.transform;
		collider.AddComponent<Collider>();
		return car;
	}

	/// <summary>
	/// Adds a script with its public fields set as the scene sets them: each Texture, GUISkin and
	/// GUITexture a blank placeholder named after its field, each Transform[] the waypoints.
	/// </summary>
	private static T Add<T>(GameObject target) where T : Component, new()
	{
		T script = target.AddComponent<T>();
		// Only public instance fields whose type is exactly one of the four below are set; any
		// other field keeps its default.
		foreach (FieldInfo field in typeof(T).GetFields(BindingFlags.Public | BindingFlags.Instance))
		{
			if (field.FieldType == typeof(Texture))
				field.SetValue(script, new Texture { name = field.Name });
			else if (field.FieldType == typeof(GUISkin))
				field.SetValue(script, new GUISkin { name = field.Name });
			else if (field.FieldType == typeof(Transform[]))
				field.SetValue(script, waypoints);
			else if (field.FieldType == typeof(GUITexture))
			{
				// A prefab: not in the scene until a script instantiates it.
				GameObject prefab = new GameObject(field.Name);
				// The GameObject constructor put it into the scene list. Removing it keeps it out
				// of frames and Find, while the field still holds its GUITexture.
				Engine.objects.Remove(prefab);
				field.SetValue(script, prefab.AddComponent<GUITexture>());
			}
		}
		return script;
	}

	public static void Command(string line)
	{
		string[] words = line.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0)
			return;
		// This is everything after the first word, inner spaces kept, so click Play Again sets the
		// click to "Play Again".
		string rest = line.Trim().Substring(words[0].Length).Trim();
		switch (words[0])
		{
			case "frames":
				for (int i = int.Parse(words[1]); i > 0 && !Engine.quit; i--)
					Engine.Frame();
				break;
			case "click":
				Engine.click = rest;
				Engine.Frame();
				break;
			case "key":
				// A key press lasts one frame. Hold keeps the key down across frames until
				// release, and neither hold nor release runs a frame.
				Engine.KeyDown(Key(words[1]));
				Engine.Frame();
				break;
			case "hold":
				Engine.held.Add(Key(words[1]));
				break;
			case "release":
				Engine.held.Remove(Key(words[1]));
				break;
			case "slide":
				Engine.slide = Number(words[1]);
				Engine.Frame();
				break;
			case "enter":
			case "exit":
				Engine.Trigger(words[1], words[2], words[0] == "enter");
				Engine.Frame();
				break;
			case "place":
				// Place runs no frame and leaves any velocity as it is; the heading is in degrees.
				Transform moved = Engine.Find(words[1]).transform;
				moved.position = new Vector3(Number(words[2]), 0, Number(words[3]));
				moved.rotation = Quaternion.Euler(0, Number(words[4]), 0);
				break;
			case "where":
				GameObject found = Engine.Find(words[1]);
				Rigidbody body = found.GetComponent(typeof(Rigidbody)) as Rigidbody;
				Console.WriteLine(found.name + " at " + found.transform.position + " heading " + found.transform.rotation.eulerAngles.y.ToString("F1") + (body != null ? " velocity " + body.velocity : "") + (found.renderer != null && found.renderer.material != null ? " material " + found.renderer.material.name : ""));
				break;
			case "gui":
				Console.WriteLine("scene " + Engine.scene + ", time " + Time.time.ToString("F2"));
				foreach (string item in Engine.drawn)
					Console.WriteLine(item);
				break;
			case "gizmos":
				foreach (string item in Engine.DrawGizmos())
					Console.WriteLine(item);
				break;
			default:
				Console.WriteLine("Unknown command: " + words[0]);
				break;
		}
	}

	/// <summary>
	/// The match ignores case, so key escape works; an unknown name throws, and Main prints the
	/// error.
	/// </summary>
	private static KeyCode Key(string name) { return (KeyCode)Enum.Parse(typeof(KeyCode), name, true); }

	private static float Number(string text) { return float.Parse(text, CultureInfo.InvariantCulture); }
}
