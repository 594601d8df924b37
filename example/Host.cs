/*
 * Plays the part of the Unity player for the game's scripts: most commands read from standard
 * input change the stub engine's static state and then run one simulated frame, while wait runs a
 * counted series of frames. Load and Make build each scene in code and fill the scripts' art
 * fields with named placeholders, so the printed output shows which asset a script chose. Frame
 * sends Start once per script, then any queued contact, Update and the OnGUI passes, and only
 * after all of these loads a level that a script asked for.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Does Unity's part for the game's scripts: builds the scenes in code, runs frames, calls the scripts'
/// messages, and takes typed commands as the player's input and the physics engine's contacts.
/// </summary>
public class Host
{
	/// <summary>
	/// Each frame advances game time by 0.1 s, so wait 1.4 runs 14 frames.
	/// </summary>
	const float frameTime = 0.1f;
	static readonly Type[] art = { typeof(Sprite), typeof(Texture2D), typeof(AudioClip), typeof(GUISkin) };
	/// <summary>
	/// Scripts that have had Start. HashSet.Add returns true only on first insertion, which lets
	/// Frame pick out the new scripts, and Load clears the set so every script of a new scene gets
	/// Start.
	/// </summary>
	HashSet<MonoBehaviour> started = new HashSet<MonoBehaviour>();

	static void Main()
	{
		var host = new Host();
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			// A bad command, such as one with a missing word or an object name that Find does not
			// know, throws. Its message is printed and the next line is still read, and any
			// changes made before the throw stay.
			try { host.Run(line); }
			catch (Exception e) { Console.WriteLine("Error: " + e.Message); }
		}
	}

	// A new device: no saved data, a portrait phone screen, and the logo scene.
	public Host()
	{
		// The engine stub keeps its state in statics, so each Host resets time, saved prefs,
		// platform, screen and social platform before it loads the first scene.
		Time.time = 0;
		PlayerPrefs.DeleteAll();
		Application.platform = RuntimePlatform.LinuxPlayer;
		Screen.width = 1080;
		Screen.height = 1920;
		Social.Active = null;
		Load("1.Logo");
	}

	public void Run(string line)
	{
		// Empty entries are dropped, so a blank line runs no frame.
		var w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0)
			return;
		// touch only queues the trigger, so Frame delivers it after Start and before Update,
		// inside the command's own frame.
		Action contact = null;
		switch (w[0])
		{
			case "key": Input.keyDown = Enum.Parse<KeyCode>(w[1]); break;
			case "click": GUI.click = new Vector2(Number(w[1]), Number(w[2])); break;
			case "touch":
				// The first word names the object whose scripts get OnTriggerEnter2D, and the
				// second names the object whose collider is passed. If that collider is disabled,
				// nothing is sent, but the frame still runs. Find returns the first match, so
				// touch Spikes PlayerTopBody reaches Step1's left spikes.
				var touched = Scripts(GameObject.Find(w[1]));
				var collider = GameObject.Find(w[2]).GetComponent<Collider2D>();
				if (collider.enabled)
					contact = () => Send(touched, "OnTriggerEnter2D", collider);
				break;
			case "move":
				// All words except the last two form the name, so move Main Camera 0 3 moves the
				// camera; the two numbers are a world position, and z is kept.
				var t = GameObject.Find(string.Join(" ", w[1..^2])).transform;
				t.position = new Vector3(Number(w[^2]), Number(w[^1]), t.position.z);
				break;
			case "set":
				var names = w[1].Split('.');
				// set Pause.isPaused true takes the first Pause script in the scene and its public
				// field isPaused, then converts the text to the field's type using the invariant
				// culture.
				var script = Scripts(GameObject.all.ToArray()).First(s => s.GetType().Name == names[0]);
				var field = script.GetType().GetField(names[1]);
				field.SetValue(script, Convert.ChangeType(w[2], field.FieldType, CultureInfo.InvariantCulture));
				break;
			case "pref": PlayerPrefs.SetInt(w[1], int.Parse(w[2])); break;
			case "platform": Application.platform = Enum.Parse<RuntimePlatform>(w[1]); break;
			case "screen": Screen.width = int.Parse(w[1]); Screen.height = int.Parse(w[2]); break;
			case "load": Load(w[1]); break;
			case "wait":
				// Seconds become a rounded frame count; the early return keeps one more frame from
				// running after the loop.
				for (int i = (int)Math.Round(Number(w[1]) / frameTime); i > 0; i--)
					Frame(null);
				return;
			case "show": Show(GameObject.Find(string.Join(" ", w[1..])), ""); break;
			// Lists what the previous frame's last OnGUI pass drew; this command's own frame then
			// draws again.
			case "gui": GUI.drawn.ForEach(Console.WriteLine); break;
			case "share" when w[1] == "twitter": new SocialStuff().twitterShare(w[2]); break;
			case "share" when w[1] == "facebook": new SocialStuff().fbShare(w[2]); break;
			case "leaderboard": new SocialStuff().showLeaderBoard(); break;
			default: Console.WriteLine("Unknown command: " + line); return;
		}
		Frame(contact);
	}

	void Frame(Action contact)
	{
		Time.deltaTime = frameTime;
		Time.time += frameTime;
		// The script list is taken once, so objects made during the frame, such as clones, get no
		// messages until the next frame.
		var scripts = Scripts(GameObject.all.ToArray());
		Send(scripts.Where(started.Add), "Start");
		if (contact != null)
			contact();
		Send(scripts, "Update");
		// With a pending click, one extra OnGUI pass sees it, so GUI.Button can report the press;
		// the next pass runs with the click cleared.
		if (GUI.click.HasValue)
			Send(scripts, "OnGUI");
		GUI.click = null;
		Send(scripts, "OnGUI");
		// Clearing before the last pass leaves in drawn exactly what one pass drew, for the gui
		// command.
		GUI.drawn.Clear();
		Send(scripts, "OnGUI");
		// A key counts as down for one frame only.
		Input.keyDown = KeyCode.None;
		// The level loads after every script has run this frame; its scripts get Start on the next
		// frame.
		if (Application.levelToLoad != null)
			Load(Application.levelToLoad);
	}

	static List<MonoBehaviour> Scripts(params GameObject[] objects)
	{
		return objects.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
	}

	// Unity calls its messages by name, private ones too.
	static void Send(IEnumerable<MonoBehaviour> scripts, string message, params object[] args)
	{
		foreach (var script in scripts.ToList())
		{
			// Messages are found by name among instance methods of any visibility, and a script
			// without the method is skipped. The args must match the method's parameters, as the
			// single collider does for OnTriggerEnter2D.
			var method = script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null)
				method.Invoke(script, args);
		}
	}

	static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	public void Load(string scene)
	{
		// Every object of the old scene is removed and every script counts as new for Start.
		// Clearing the request keeps a level from loading twice. An unknown name logs an error and
		// leaves the scene empty.
		GameObject.all.Clear();
		started.Clear();
		Application.levelToLoad = null;
		if (scene == "1.Logo")
			Make("Logo", "Untagged", null, 0, 0, typeof(Logo));
		else if (scene == "2.MainMenu")
			Make("MainMenu", "Untagged", null, 0, 0, typeof(Tutorial));
		else if (scene == "Game")
			BuildGame();
		else
			Debug.LogError("Level '" + scene + "' couldn't be loaded");
	}

	void BuildGame()
	{
		var camera = Make("Main Camera", "MainCamera", null, 0, 0, typeof(CameraTracksPlayer), typeof(Pause), typeof(AdBanner));
		camera.transform.position = new Vector3(0, 0, -10);
		// The legs are children of the body, so their offsets are local: the left leg stands at
		// world (-0.3, 1).
		var body = Make("PlayerTopBody", "Player", null, 0, 2, typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(Rigidbody2D), typeof(SkinSetter), typeof(DieScript));
		var skin = body.GetComponent<SkinSetter>();
		skin.PlayerLeftLegObj = Make("PlayerLeftLeg", "Player", body, -0.3f, -1, typeof(SpriteRenderer), typeof(BoxCollider2D));
		skin.PlayerRightLegObj = Make("PlayerRightLeg", "Player", body, 0.3f, -1, typeof(SpriteRenderer), typeof(BoxCollider2D), typeof(RightLeg));
		skin.PlayerLeftLongLeg = Make("PlayerLeftLegLong", "Player", body, -0.3f, -1.5f, typeof(SpriteRenderer), typeof(BoxCollider2D));
		skin.PlayerRightLongLeg = Make("PlayerRightLegLong", "Player", body, 0.3f, -1.5f, typeof(SpriteRenderer), typeof(BoxCollider2D));
		foreach (var longLeg in new[] { skin.PlayerLeftLongLeg, skin.PlayerRightLongLeg })
			longLeg.GetComponent<Renderer>().enabled = longLeg.GetComponent<Collider2D>().enabled = false;
		var rightLeg = skin.PlayerRightLegObj.GetComponent<RightLeg>();
		rightLeg.mainCamera = camera;
		rightLeg.longLeg = skin.PlayerRightLongLeg;
		Make("BorderLeft", "Untagged", null, -5, 0, typeof(DieScript));

		// A prefab is an asset, not an object of the scene.
		var explosion = new GameObject("Explosion");
		// new GameObject adds itself to the scene list, so the prefab is taken out again. Find and
		// Show miss it and it gets no messages, but Instantiate can still copy its name.
		GameObject.all.Remove(explosion);
		const int steps = 5, panels = 3;
		for (int i = 0; i < steps; i++)
		{
			// Steps stand 2 units apart, from y 1 for Step1 down to y -7 for Step5, each with a 10
			// by 2 collider. Each step has sides at x -3.5 and 3.5 holding the same four bonuses.
			var step = Make("Step" + (i + 1), "StepParent", null, 0, 1 - 2 * i, typeof(BoxCollider2D));
			step.GetComponent<BoxCollider2D>().size = new Vector2(10, 2);
			foreach (var x in new[] { -3.5f, 3.5f })
			{
				var side = Make(x < 0 ? "StepLeft" : "StepRight", "Untagged", step, x, 0);
				Make("Spikes", "Spikes", side, 0, 0.5f, typeof(SpriteRenderer), typeof(AudioSource), typeof(SpikesCollision))
					.GetComponent<SpikesCollision>().explosionPrefab = explosion;
				Make("Coin", "Coin", side, 0, 0.5f, typeof(SpriteRenderer));
				Make("Shield", "Shield", side, 0, 0.5f, typeof(SpriteRenderer), typeof(AudioSource), typeof(ShieldCollision));
				Make("Backpack", "BackPack", side, 0, 0.5f, typeof(SpriteRenderer));
			}
		}
		Make("StepLooper", "Untagged", null, 0, 6, typeof(StepLooper)).GetComponent<StepLooper>().numBGPanels = steps;
		for (int i = 0; i < panels; i++)
			Make("Background" + (i + 1), "Background", null, 0, -10 * i, typeof(BoxCollider2D)).GetComponent<BoxCollider2D>().size = new Vector2(10, 10);
		Make("BgLooper", "Untagged", null, 0, 10, typeof(BgLooper)).GetComponent<BgLooper>().numBGPanels = panels;
	}

	// An object with its components; their art fields get blank placeholders named after the field.
	static GameObject Make(string name, string tag, GameObject parent, float x, float y, params Type[] components)
	{
		var g = new GameObject(name);
		g.tag = tag;
		g.transform.parent = parent == null ? null : parent.transform;
		g.transform.localPosition = new Vector3(x, y, 0);
		foreach (var type in components)
		{
			var component = g.AddComponent(type);
			// The MonoBehaviour check keeps engine components out, so a SpriteRenderer's sprite
			// stays null until a script sets it.
			foreach (var field in type.GetFields().Where(f => component is MonoBehaviour && art.Contains(f.FieldType)))
			{
				var placeholder = (UnityEngine.Object)Activator.CreateInstance(field.FieldType);
				placeholder.name = field.Name;
				field.SetValue(component, placeholder);
			}
		}
		return g;
	}

	static void Show(GameObject g, string indent)
	{
		var line = indent + g.name + " " + g.transform.position;
		var renderer = g.GetComponent<SpriteRenderer>();
		var collider = g.GetComponent<Collider2D>();
		if (renderer != null)
			line += " renderer " + On(renderer.enabled) + " sprite " + renderer.sprite;
		if (collider != null)
			line += " collider " + On(collider.enabled);
		foreach (var script in Scripts(g))
			foreach (var field in script.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly).Where(f => f.FieldType.IsValueType))
				line += " " + script.GetType().Name + "." + field.Name + "=" + field.GetValue(script);
		Console.WriteLine(line);
		foreach (var child in GameObject.all.Where(c => c.transform.parent == g.transform).ToList())
			Show(child, indent + "  ");
	}

	static string On(bool enabled) { return enabled ? "on" : "off"; }
}
