// The start: builds the scene, runs the frames and hands in the commands typed, one a line.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds the scene objects that Load builds, so that Run can send commands to them and report their
/// state after each command.
/// </summary>
public static class Game {
	/// <summary>
	/// Seconds per simulated frame. Command durations are divided by it, so 0.3 s gives
	/// Math.Round(15) = 15 frames.
	/// </summary>
	const float step = 0.02f;
	static ManagerGame manager;
	static PocketBall ball;
	static RateAndExit rateAndExit;
	static GameObject code, cam;

	/// <summary>
	/// Reads lines until input ends or Application.Quit clears isPlaying. Each camera name may
	/// carry a "front:" prefix.
	/// </summary>
	public static void Main (string[] cameras) {
		Load(cameras);
		string line;
		while (Application.isPlaying && (line = Console.ReadLine()) != null)
			Console.WriteLine(Run(line));
	}

	static GameObject Make (string name, string tag = "") => new GameObject(name) { tag = tag };

	public static void Load (params string[] cameras) {
		// Drops every object from an earlier Load, so each Load starts a fresh scene. PlayerPrefs
		// are kept, and the Start methods read them again.
		GameObject.all.Clear();
		// "front:selfie" becomes a front-facing device named "selfie"; a name without the prefix
		// is a rear device.
		WebCamTexture.devices = cameras.Select(c => new WebCamDevice { name = c.Replace("front:", ""), isFrontFacing = c.StartsWith("front:") }).ToArray();
		code = Make("Code", "Code");
		manager = code.AddComponent<ManagerGame>();
		// These are defaults only: ManagerGame.Start and IncubatorControl.Start replace them with
		// saved PlayerPrefs values when the keys exist.
		manager.pokeballCount = 5;
		code.AddComponent<IncubatorControl>().timeLeft = 600;
		rateAndExit = code.AddComponent<RateAndExit>();
		rateAndExit.panelExit = Make("PanelExit");
		rateAndExit.panelRate = Make("PanelRate");
		code.AddComponent<ShareApp>();
		// The Collider added here is the one that "hit enemy" delivers to the ball.
		manager.go = Make("Dinosaur", "EnemyCollider");
		manager.go.AddComponent<Collider>();
		manager.go.transform.position = new Vector3(0, 0, 10);
		cam = Make("Camera", "MainCamera");
		cam.AddComponent<Collider>();
		cam.AddComponent<MeshRenderer>();
		cam.AddComponent<backgroundCamera>();
		var b = Make("Ball");
		b.AddComponent<Rigidbody>().isKinematic = true;
		b.AddComponent<AudioSource>();
		ball = manager.pocketBall = b.AddComponent<PocketBall>();
		ball.PokeballPos = Make("PokeballPos").transform;
		ball.enemy = manager.go.transform;
		ball.boom = Make("Boom");
		manager.morePocketBall = Make("MorePocketBall").AddComponent<Text>();
		manager.morePocketBall.enabled = false;
		manager.menuEggs = Make("MenuEggs");
		manager.menuEggs.AddComponent<AudioSource>();
		// This first frame runs every Start, so saved values are loaded before any command.
		Frame();
	}

	/// <summary>
	/// Clears the one-frame button and key after stepping, so a jump or escape is seen in exactly
	/// one frame. With no arguments, the frame has no touches.
	/// </summary>
	static void Frame (params Touch[] touches) {
		Input.touches = touches;
		Engine.Frame(step);
		Input.buttonDown = null;
		Input.keyHeld = KeyCode.None;
	}

	public static string Run (string line) {
		var word = line.Split(' ');
		// Throws when argument i is missing or is not a number.
		float Number (int i) => float.Parse(word[i]);
		switch (word[0]) {
		case "touch":
			var end = new Vector2(Number(1), Number(2));
			// For "touch 100 300 0.3" this gives 15 frames: Began at (0,0), Moved to (100,300),
			// then 13 Stationary. A target of (0,0) never gets a Moved phase, and a duration that
			// rounds to 0 sends only the Ended touch.
			for (int i = 0; i < Math.Round(Number(3) / step); i++)
				Frame(new Touch { phase = i == 0 ? TouchPhase.Began : i == 1 && (end.x != 0 || end.y != 0) ? TouchPhase.Moved : TouchPhase.Stationary, position = i == 0 ? Vector2.zero : end });
			Frame(new Touch { phase = TouchPhase.Ended, position = end });
			break;
		case "jump": Input.buttonDown = "Jump"; Frame(); break;
		case "escape": Input.keyHeld = KeyCode.Escape; Frame(); break;
		// Calls OnTriggerEnter on the ball's scripts directly. "enemy" passes the dinosaur's
		// collider; any other word passes the camera's.
		case "hit": ball.gameObject.SendMessage("OnTriggerEnter", (word[1] == "enemy" ? manager.go : cam).GetComponent<Collider>()); break;
		// Starts at 1 because the frame after the switch completes the count: "wait 2.4" gives 119
		// + 1 = 120 frames, and "wait 0" gives just that one frame.
		case "wait": for (int i = 1; i < Math.Round(Number(1) / step); i++) Frame(); break;
		// Any word other than "yes" counts as no, and a missing word throws.
		case "exit": rateAndExit.Exit(word[1] == "yes"); break;
		case "rate": rateAndExit.Rate(word[1] == "yes"); break;
		case "share": code.GetComponent<ShareApp>().shareText(); break;
		}
		// Every command, unknown ones included, ends with one more frame before the state is read.
		Frame();
		var body = ball.GetComponent<Rigidbody>();
		// Checks run in order: hidden when the ball is inactive, else ready as set by
		// ManagerGame.Update, else held while kinematic, else flying with the last recorded force.
		string state = !ball.gameObject.activeInHierarchy ? "hidden" : ball.ready ? "ready" : body.isKinematic ? "held" : "flying " + body.impulse;
		// "caught" comes from the Caught key that Catched increments. "camera" is the renderer's
		// texture text, which is empty while no texture is set.
		return $"balls {manager.pokeballCount} caught {PlayerPrefs.GetInt("Caught")} ball {state} more {manager.morePocketBall.enabled} exit {rateAndExit.panelExit.activeInHierarchy} rate {rateAndExit.panelRate.activeInHierarchy} inAnim {manager.inAnim} camera {cam.GetComponent<MeshRenderer>().material.mainTexture}";
	}
}
