// Does the engine's part for the game's scripts: builds each level's objects in code, runs the
// frames, takes a player's input as typed commands and prints what is drawn.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using Object = UnityEngine.Object;

public class Host
{
	/// <summary>
	/// Collects everything printed since the last TakeOutput: level loads, exceptions caught from
	/// scripts, "quit" and the results of look.
	/// </summary>
	readonly StringBuilder _out = new StringBuilder();

	/// <summary>
	/// Loads the main menu before any command is read, then runs one command per input line until
	/// input ends or a script calls Application.Quit.
	/// </summary>
	public static void Main()
	{
		Host host = new Host();
		host.Load("mainMenu");
		Console.Write(host.TakeOutput());
		string line;
		// HostQuit is tested before ReadLine, so once the game has quit no further line is read.
		while(!Application.HostQuit && (line = Console.ReadLine()) != null)
			Console.Write(host.Run(line));
	}

	/// <summary>A new start of the engine: its clock, input and GUI begin anew; the scripts' static fields stay.</summary>
	public Host()
	{
		// Frame derives deltaTime from timeScale, so a timeScale of zero left by an earlier run
		// would otherwise keep the new clock stopped.
		Time.time = 0;
		Time.timeScale = 1f;
		Application.HostQuit = false;
		Application.HostLevelAsked = null;
		Input.HostKey = KeyCode.None;
		GUI.HostClick = null;
		GUI.HostTypedField = 0;
	}

	/// <summary>
	/// Returns the buffer and empties it, so each Run returns only what that one command printed.
	/// </summary>
	string TakeOutput()
	{
		string text = _out.ToString();
		_out.Clear();
		return text;
	}

	/// <summary>The active object of that name, or null.</summary>
	public GameObject Find(string name)
	{
		// HostScene is searched in order, so with duplicate names the first active object wins;
		// inactive objects are skipped, so a hidden object cannot be clicked or looked at by name.
		return GameObject.HostScene.FirstOrDefault(go => go.activeSelf && go.name == name);
	}

	/// <summary>Sends a message to an object as the engine does; what a script throws is printed, and the game goes on.</summary>
	void Send(GameObject target, string message, object value = null)
	{
		Guard(() => target.SendMessage(message, value));
	}

	void SendToActive(string message)
	{
		// ToList takes a snapshot, so scripts may add or remove objects while the message is sent.
		// Objects made during the pass do not get the message. An object that an earlier script
		// deactivates in the same pass still gets it, because activeSelf was read when the
		// snapshot was taken.
		foreach(GameObject go in GameObject.HostScene.Where(go => go.activeSelf).ToList())
			Send(go, message);
	}

	/// <summary>
	/// Only TargetInvocationException is caught; any other exception thrown by the action
	/// propagates to the caller.
	/// </summary>
	void Guard(Action action)
	{
		try
		{
			action();
		}
		catch(TargetInvocationException e)
		{
			_out.AppendLine("exception: " + e.InnerException.GetType().Name + ": " + e.InnerException.Message);
		}
	}

	public void Load(string level)
	{
		// Clearing the scene, the pending object state and HostLevelAsked first keeps the old
		// level's objects out of the new one. It also stops the request that made Frame call Load
		// from loading the level again on the next frame.
		GameObject.HostScene.Clear();
		Object.HostClearPending();
		Application.HostLevelAsked = null;
		Application.loadedLevelName = level;
		_out.AppendLine("level: " + level);
		// "mainMenu" must match exactly; any name ending in "WinGame" gets the winner screen;
		// every other name, an unknown one included, is built as a battle.
		if(level == "mainMenu")
			BuildMainMenu();
		else if(level.EndsWith("WinGame"))
			BuildWinner(level);
		else
			BuildBattle(level);
		// Inactive objects are included here. Every object gets Awake before any gets Start;
		// objects created during Awake or Start get neither message from this loop.
		List<GameObject> objects = GameObject.HostScene.ToList();
		foreach(string message in new[] { "Awake", "Start" })
			foreach(GameObject go in objects)
				Send(go, message);
	}

	public void Frame()
	{
		// At timeScale 1 a frame lasts 1/60 s; at 0 it lasts 0, so Update still runs but anything
		// scaled by deltaTime stands still.
		Time.deltaTime = Time.timeScale / 60f;
		Time.time += Time.deltaTime;
		SendToActive("Update");
		// Runs after every Update. It is wrapped in Guard, so a script's exception is printed
		// instead of ending the frame.
		Guard(MonoBehaviour.HostInvokeDue);
		// As the engine does, OnGUI runs once a pass: a layout, the key pressed if any, then the
		// repaint, which is what is drawn.
		foreach(EventType pass in Input.HostKeyDown ? new[] { EventType.Layout, EventType.KeyDown, EventType.Repaint } : new[] { EventType.Layout, EventType.Repaint })
		{
			Event.current = new Event { type = pass, keyCode = pass == EventType.KeyDown ? Input.HostKey : KeyCode.None };
			// HostDrawn is cleared on each pass, so after the frame it holds only the Repaint
			// pass, which is what Look prints.
			GUI.HostDrawn.Clear();
			SendToActive("OnGUI");
		}
		// A click or typed text lasts a single frame; a click that no button matched in this frame
		// is dropped.
		GUI.HostClick = null;
		GUI.HostTypedField = 0;
		Object.HostDestroyDue();
		// The key is "down" only on a command's first frame. HostKey stays set until Run clears
		// it, so "press W 60" gives one key-down event and 60 frames with the key held.
		Input.HostKeyDown = false;
		// A level requested during the frame is loaded only at its end, after OnGUI and the
		// destroys, and only if the game has not quit.
		if(Application.HostLevelAsked != null && !Application.HostQuit)
			Load(Application.HostLevelAsked);
	}

	/// <summary>Runs one typed command, at least one frame, and returns what it prints.</summary>
	public string Run(string line)
	{
		// For example, "click New Game" gives words[0] "click" and rest "New Game". An empty line
		// gives words[0] "", which falls to the default case.
		string[] words = line.Trim().Split(' ');
		string rest = line.Trim().Substring(words[0].Length).Trim();
		int frames = 1;
		try
		{
			switch(words[0])
			{
				case "press":
					// An unknown key name makes Enum.Parse throw ArgumentException and a missing
					// word gives IndexOutOfRangeException; the catch below reports both as unknown
					// commands and runs no frame.
					Input.HostKey = Enum.Parse<KeyCode>(words[1]);
					Input.HostKeyDown = true;
					frames = words.Length > 2 ? int.Parse(words[2]) : 1;
					break;
				case "wait":
					frames = int.Parse(words[1]);
					break;
				case "type":
					GUI.HostTypedField = int.Parse(words[1]);
					// For "type 2 Bob" the field number is 2 and the text is "Bob"; GUI.TextField
					// applies it during this frame's OnGUI.
					GUI.HostTyped = rest.Substring(words[1].Length).TrimStart();
					break;
				case "click":
					GameObject clicked = Find(rest);
					GameObject blocker = GameObject.FindGameObjectWithTag("inputBlocker");
					// The blocker stands in front of the four battlegrounds.
					if(clicked != null && blocker != null && clicked.GetComponent<BattlegroundSelectionScript>() != null)
						clicked = blocker;
					// A name with no active object becomes a pending button click, matched by
					// prefix in GUI.Button, as in "click continue".
					if(clicked == null)
						GUI.HostClick = rest;
					else
						Send(clicked, "OnMouseDown");
					break;
				case "hover":
				case "leave":
				case "enter":
				case "exit":
					GameObject target = Find(rest);
					if(target == null)
						_out.AppendLine("no object: " + rest);
					else if(words[0] == "hover" || words[0] == "leave")
						Send(target, words[0] == "hover" ? "OnMouseEnter" : "OnMouseExit");
					else
						Send(target, words[0] == "enter" ? "OnTriggerEnter" : "OnTriggerExit", GameObject.FindGameObjectWithTag("Player")?.GetComponent<Collider>());
					break;
				// look still runs one frame like any other command; its printing happens after the
				// frames.
				case "look":
					break;
				default:
					return "unknown command: " + line + "\n";
			}
		}
		catch(Exception e) when(e is FormatException || e is ArgumentException || e is IndexOutOfRangeException)
		{
			return "unknown command: " + line + "\n";
		}
		// The loop stops early once the game quits, so "press W 60" can run fewer frames.
		for(int i = 0; i < frames && !Application.HostQuit; i++)
			Frame();
		Input.HostKey = KeyCode.None;
		if(Application.HostQuit)
			_out.AppendLine("quit");
		// Look runs after the frames, so it shows the state left by this command's own frame.
		if(words[0] == "look")
			Look(rest);
		return TakeOutput();
	}

	void Look(string name)
	{
		if(name == "")
		{
			_out.AppendLine(Application.loadedLevelName);
			foreach(string call in GUI.HostDrawn)
				_out.AppendLine(call.Replace("\n", "\\n"));
			return;
		}
		GameObject go = Find(name);
		if(go == null)
			_out.AppendLine("no object: " + name);
		else
			_out.AppendLine(name + ": position " + Format(go.transform.position) + " eulerAngles " + Format(go.transform.eulerAngles));
	}

	static string Format(Vector3 v)
	{
		// Invariant culture with two decimals; for example (1, 0, 2) prints as "(1.00, 0.00,
		// 2.00)" in any locale.
		return string.Format(CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", v.x, v.y, v.z);
	}

	static Transform Place(string name, float x, float y, float z)
	{
		GameObject go = new GameObject(name);
		go.transform.position = new Vector3(x, y, z);
		return go.transform;
	}

	/// <summary>A prefab: kept out of the scene, copied into it by Instantiate.</summary>
	static GameObject Prefab<T>(string name) where T : Component, new()
	{
		GameObject prefab = new GameObject(name);
		// Removed from HostScene so it gets no messages and Find cannot return it; the Rigidbody
		// gives each copy a velocity.
		GameObject.HostScene.Remove(prefab);
		prefab.AddComponent<Rigidbody>();
		prefab.AddComponent<T>();
		return prefab;
	}

	static void BuildMainMenu()
	{
		new GameObject("Main Camera") { tag = "MainCamera" }.AddComponent<Camera>();
		GameObject menu = new GameObject("Menu");
		CameraScript cameras = menu.AddComponent<CameraScript>();
		cameras._mainCam = Place("MainView", 0, 0, -10);
		cameras._newGameCam = Place("NewGameView", 0, 20, -10);
		cameras._loadGameCam = Place("LoadGameView", 20, 20, -10);
		cameras._optionsCam = Place("OptionsView", 20, 0, -10);
		cameras._instructionsCam = Place("InstructionsView", -20, 0, -10);
		cameras._highscoresCam = Place("HighscoresView", 0, -20, -10);
		cameras._InputBlocker = new GameObject("InputBlocker") { tag = "inputBlocker" };
		menu.AddComponent<InputBoxesScript>()._skin = new GUISkin();
		menu.AddComponent<OptionsScript>().skin = new GUISkin();
		menu.AddComponent<InstructionScript>().skin = new GUISkin();
		menu.AddComponent<LoadDataScript>()._skin = new GUISkin();
		menu.AddComponent<HighscoresScript>()._skin = new GUISkin();
		// Each menu item's object name equals its text, so "click Options" finds the object and
		// sends it OnMouseDown.
		foreach(string item in new[] { "New Game", "Load Game", "Options", "Instructions", "Highscores", "Back", "Quit" })
		{
			GameObject go = new GameObject(item);
			go.AddComponent<TextMesh>().text = item;
			go.AddComponent<Animation>();
			go.AddComponent<MouseScript>();
		}
		foreach(string battleground in new[] { "Desert", "Labyrinth", "OldTown", "Room" })
		{
			GameObject go = new GameObject("NewGame_" + battleground);
			go.AddComponent<Animation>();
			go.AddComponent<BattlegroundSelectionScript>();
		}
		ShootingCubeScript cubes = new GameObject("Cubes").AddComponent<ShootingCubeScript>();
		cubes._startPositionLeft = Place("CubesStartLeft", -60, 0, 30);
		cubes._startPositionRight = Place("CubesStartRight", 60, 0, 30);
		cubes._shootingCubeLeft = Prefab<CubeLeftScript>("ShootingCubeLeft");
		cubes._shootingCubeRight = Prefab<CubeRightScript>("ShootingCubeRight");
	}

	/// <summary>
	/// Both robots stand at x 30. Each carries its own Camera, which its shooting script is given
	/// as _cam1 or _cam2.
	/// </summary>
	static GameObject Robot(string name, string tag, float z, float yaw)
	{
		GameObject robot = new GameObject(name) { tag = tag };
		robot.transform.position = new Vector3(30, 0, z);
		robot.transform.eulerAngles = new Vector3(0, yaw, 0);
		robot.AddComponent<Animator>();
		robot.AddComponent<Collider>();
		robot.AddComponent<Camera>();
		return robot;
	}

	static void BuildBattle(string level)
	{
		// Robot1 at z 30 facing yaw 0 and Robot2 at z 40 facing 180: the two face each other 10
		// units apart.
		GameObject robot1 = Robot("Robot1", "player1", 30, 0);
		robot1.AddComponent<RobotMovement_Player1>()._crosshairImage = new Texture2D(32, 32);
		robot1.AddComponent<HealthScript_Player1>()._skin = new GUISkin();
		robot1.AddComponent<RaycastShootingScript_Player1>()._cam1 = robot1.GetComponent<Camera>();
		GameObject robot2 = Robot("Robot2", "player2", 40, 180);
		robot2.AddComponent<RobotMovement_Player2>()._crosshairImage = new Texture2D(32, 32);
		robot2.AddComponent<HealthScript_Player2>()._skin = new GUISkin();
		robot2.AddComponent<RaycastShootingScript_Player2>()._cam2 = robot2.GetComponent<Camera>();
		GameObject game = new GameObject("Game");
		game.AddComponent<PauseSaveScript>()._skin = new GUISkin();
		game.AddComponent<LoadedScript>();
		GameObject light = new GameObject("Light");
		light.AddComponent<Light>();
		light.AddComponent<AudioSource>();
		light.AddComponent<FlickeringLightScript>()._bulbSound = Enumerable.Range(1, 4).Select(i => new AudioClip { name = "Bulb" + i }).ToArray();
		if(level == "OldTown")
		{
			Place("Box1", 20, 0, 20).gameObject.tag = "box1";
			Place("Box2", 40, 0, 20).gameObject.tag = "box2";
		}
		// The Room level gets a door plus a "Player"-tagged collider, which the enter and exit
		// commands send along with the trigger messages.
		if(level == "Room")
		{
			Transform door = Place("Door", 0, 0, 0);
			door.gameObject.AddComponent<Collider>();
			door.gameObject.AddComponent<open_door>();
			Transform player = Place("Player", 0, 0, -2);
			player.gameObject.tag = "Player";
			player.gameObject.AddComponent<Collider>();
		}
	}

	static void BuildWinner(string level)
	{
		GameObject winner = new GameObject("Winner");
		// Only the exact name "player1WinGame" gives player 1's screen; any other name ending in
		// "WinGame" gives player 2's.
		if(level == "player1WinGame")
			winner.AddComponent<Player1_WinnerScript>()._skin = new GUISkin();
		else
			winner.AddComponent<Player2_WinnerScript>()._skin = new GUISkin();
	}
}
