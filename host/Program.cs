// The start: does the engine's part. It builds each level of the build list from the game's classes, with
// the values a scene would hold, and turns typed commands, one a line, into frames, taps, keys, clicks,
// triggers and hits.
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using GooglePlayGames;
using UnityEngine;

public static class Host {
	/// <summary>
	/// The index order is the build list: Engine.Start loads index 0, so the splash comes first,
	/// and Application.LoadLevel(int), loadedLevel and loadedLevelName all use these positions,
	/// e.g. index 2 is the game.
	/// </summary>
	static readonly string[] levels = { "splash", "menu", "optimizedMainGame", "settings" };

	public static void Main() {
		Start();
		string line;
		// Reads until the input ends, and a failing line is reported while the loop goes on.
		// Exceptions inside game scripts are already caught and logged by Engine.Call, so what
		// lands here is a bad command: a missing word (w[1] out of range), a number that does not
		// parse, an unknown key name or an object that is not active.
		while ((line = Console.ReadLine()) != null) {
			try {
				Run(line);
			}
			catch (Exception e) {
				Console.WriteLine("cannot do '" + line + "': " + e.Message);
			}
		}
	}
	// A fresh world at level 0.
	public static void Start() => Engine.Start(levels, Build);

	public static void Run(string line) {
		string[] w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		switch (w.FirstOrDefault()) {
			case null:
				return;
			case "wait":
				// Seconds become whole frames of Time.deltaTime, rounded: wait 2.6 gives 130
				// frames and wait 1 gives 50, while zero or a negative time runs none. It returns
				// before the extra frame that the other inputs get.
				for (int i = (int)Math.Round(Number(w[1]) / Time.deltaTime); i > 0; i--) {
					Engine.Frame();
				}
				return;
			case "signin":
				// Any word but yes refuses; it only changes what the next Authenticate answers,
				// not a sign-in already made.
				PlayGamesPlatform.acceptSignIn = w[1] == "yes";
				return;
			case "show":
				if (w.Length == 1) {
					ShowScene();
				}
				else {
					ShowFields(Find(w[1]));
				}
				return;
			case "tap":
				// A tap or a key therefore spans two frames: the input frame and the frame after
				// the switch.
				Engine.Frame(tap: true);
				break;
			case "key":
				Engine.Frame(key: Enum.Parse<KeyCode>(w[1]));
				break;
			case "click":
				Send(w[1], "OnClick", null);
				break;
			case "slide":
				UISlider slider = Find(w[1]).GetComponent<UISlider>();
				float value = Number(w[2]);
				// The slider is looked up before the frame runs, and its value is set after that
				// frame's Updates, so onValueChange hears it as it would a drag.
				Engine.Frame(input: () => slider.sliderValue = value);
				break;
			case "enter":
				// The player's collider stands for what enters or leaves, so once the player is
				// destroyed, Find throws and the command fails.
				Send(w[1], "OnTriggerEnter2D", Find("player").GetComponent<Collider2D>());
				break;
			case "exit":
				Send(w[1], "OnTriggerExit2D", Find("player").GetComponent<Collider2D>());
				break;
			case "hit":
				// Something that hits an object meets its collider, or its trigger.
				GameObject target = Find(w[1]);
				// Prefab keeps the striking object out of the scene list: it gets no frames and is
				// never found by name, and only its collider is passed along.
				Collider2D something = Engine.Prefab(new GameObject("something")).AddComponent<Collider2D>();
				Engine.Frame(input: () => {
					target.SendMessage("OnCollisionEnter2D", new Collision2D());
					target.SendMessage("OnTriggerEnter2D", something);
				});
				break;
			default:
				throw new ArgumentException("unknown command");
		}
		// The next frame shows what the input did.
		Engine.Frame();
	}
	static void Send(string name, string message, object value) {
		GameObject target = Find(name);
		// The target is found before the frame, so an unknown name throws with no frame run; the
		// message goes out after all Updates of that frame.
		Engine.Frame(input: () => target.SendMessage(message, value));
	}
	static float Number(string text) => float.Parse(text, CultureInfo.InvariantCulture);
	/// <summary>
	/// Only objects active in the hierarchy are found, and where names repeat, the first in scene
	/// order.
	/// </summary>
	static GameObject Find(string name) => GameObject.Find(name) ?? throw new ArgumentException("no active object " + name);

	static void ShowScene() {
		Console.WriteLine("level " + Application.loadedLevel + " " + Application.loadedLevelName);
		// Objects are listed in creation order; prefabs and inactive objects are left out.
		foreach (GameObject g in Engine.scene.Where(g => g.activeInHierarchy)) {
			UILabel label = g.GetComponent<UILabel>();
			UISprite sprite = g.GetComponent<UISprite>();
			Renderer renderer = g.GetComponent<Renderer>();
			// Each object gets one description, the first that applies: a label's text, a sprite's
			// name and colour, a sprite renderer's colour, or else a renderer's texture offset,
			// widened to a Vector3 for printing.
			string looks = label != null ? " \"" + label.text + "\""
				: sprite != null ? " " + sprite.spriteName + " " + sprite.color
				: renderer is SpriteRenderer s ? " " + s.color
				: renderer != null ? " offset " + (Vector3)renderer.material.mainTextureOffset : "";
			Console.WriteLine(g.name + " " + g.transform.position + " " + g.transform.rotation + looks);
		}
	}
	static void ShowFields(GameObject g) {
		foreach (Component c in g.GetComponents<Component>()) {
			// DeclaredOnly keeps to fields that the component's own class declares, so inherited
			// ones such as enabled or gameObject are not listed.
			foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)) {
				object value = f.GetValue(c);
				// Arrays and other enumerables are joined with commas; a string is enumerable too,
				// so it is excluded and printed whole.
				Console.WriteLine(c.GetType().Name + "." + f.Name + " = " + (value is IEnumerable list && !(value is string) ? string.Join(", ", list.Cast<object>()) : value));
			}
		}
	}

	static GameObject Go(string name, GameObject parent = null, float x = 0, float y = 0) {
		var g = new GameObject(name);
		// The parent is set before the position, so x and y are world coordinates: a part made at
		// (-3, 2) under the player at (-3, 2) gets localPosition (0, 0).
		g.transform.parent = parent?.transform;
		g.transform.position = new Vector3(x, y);
		return g;
	}
	static T Add<T>(string name, GameObject parent = null, float x = 0, float y = 0) where T : Component, new() => Go(name, parent, x, y).AddComponent<T>();
	static GameObject Sprite(string name, string spriteName, GameObject parent = null) {
		UISprite sprite = Add<UISprite>(name, parent);
		sprite.spriteName = spriteName;
		return sprite.gameObject;
	}
	/// <summary>
	/// An inactive object is not found by name, and its scripts are not awoken until it is active
	/// at the start of a frame.
	/// </summary>
	static GameObject Hidden(string name, GameObject parent = null) {
		GameObject g = Go(name, parent);
		g.SetActive(false);
		return g;
	}
	// A burst or explosion prefab that removes itself; the player's explosion leaves its smoke behind.
	static ParticleEmitter Explosion(string name, bool leavesSmoke) {
		GameObject boom = Go(name);
		boom.AddComponent<TimedObjectDestructor>().detachChildren = leavesSmoke;
		if (leavesSmoke) {
			Go("smoke", boom);
		}
		// Prefab takes the whole tree, smoke included, out of the scene. Instantiate of the
		// returned emitter copies its entire GameObject and gives back the clone's emitter.
		return Engine.Prefab(boom).AddComponent<ParticleEmitter>();
	}

	/// <summary>
	/// Engine calls this on each level load, after every object not kept by DontDestroyOnLoad is
	/// destroyed and before Awake runs on the new scene, so Awake already sees the fields wired
	/// here. A name not listed builds nothing.
	/// </summary>
	static void Build(string level) {
		switch (level) {
			case "splash":
				Add<splash>("splash");
				Add<Persistent>("persistent");
				break;
			case "menu":
				Add<loadButton>("play");
				Add<settingsButton>("settings");
				Add<rateButton>("rate");
				mute muter = Add<mute>("mute");
				muter.Sounds = new[] { Add<AudioSource>("music") };
				muter.backG = Sprite("muteSprite", "music_on-512");
				Add<googlePlay>("leaderboard").loadingScreen = Hidden("loading");
				Add<UILabel>("highscore").gameObject.AddComponent<highScoreRetrieve>();
				break;
			case "settings":
				GameObject gravity = Go("gravity");
				gravity.AddComponent<gravitySlider>().sliderText = Add<UILabel>("gravityLabel");
				GameObject topSpeed = Go("topSpeed");
				topSpeed.AddComponent<topSpeedSlider>().sliderText = Add<UILabel>("topSpeedLabel");
				saveSettings save = Add<saveSettings>("save");
				save.gravities = gravity.AddComponent<UISlider>();
				save.topSpeed = topSpeed.AddComponent<UISlider>();
				Add<settingsButton>("settings");
				break;
			case "optimizedMainGame":
				BuildGame();
				break;
		}
	}
	static void BuildGame() {
		sceneControls controls = Add<sceneControls>("controls");
		// The panels hold the play-time and game-over objects as children, so switching a panel
		// off hides all it holds.
		GameObject plays = controls.plays = Go("playPanel");
		GameObject over = controls.gameOvers = Go("gameOverPanel");
		controls.background1 = Go("background");
		controls.background1.AddComponent<Renderer>();
		controls.background1.AddComponent<movement>();

		GameObject body = controls.playerMan = Go("player", null, -3, 2);
		body.tag = "Player";
		body.AddComponent<Collider2D>();
		player man = body.AddComponent<player>();
		ParticleEmitter burst = Explosion("burst", false);
		// All four parts share the one burst prefab and sit at the player's position, so their
		// local positions are zero.
		man.dies = new[] { "head", "chest", "arms", "legs" }.Select(name => {
			GameObject part = Go(name, body, -3, 2);
			part.AddComponent<explodeBodyPart>().smallBoom = burst;
			return part;
		}).ToArray();
		man.leImmortals = new[] { Go("flame", body, -3, 2) };
		man.playerExplosion = Explosion("explosion", true);
		man.explosionSound = Go("explosionSound");
		AudioSource music = Add<AudioSource>("music");
		mutebutton muter = Add<mutebutton>("mute", plays);
		// The second sound is the one on explosionSound, not on the player, whose own AudioSource
		// is added below.
		muter.Sounds = new[] { music, man.explosionSound.AddComponent<AudioSource>() };
		muter.backG = Sprite("muteSprite", "music_on-512", plays);
		man.Score = Add<UILabel>("score", plays).gameObject;
		body.AddComponent<PlayerControls>();
		CreateShield shields = body.AddComponent<CreateShield>();
		body.AddComponent<AudioSource>();
		shields.player = body.transform;
		shields.bubbleSound = new AudioClip();
		GameObject bubble = shields.bubbleShield = Go("bubble");
		shield bubbleShield = bubble.AddComponent<shield>();
		bubble.AddComponent<Collider2D>();
		bubbleShield.player = body;
		bubbleShield.shieldInternal = Go("inside", bubble);
		bubbleShield.shieldInternal.AddComponent<SpriteRenderer>();
		bubbleShield.shieldComponents = new[] { bubbleShield.shieldInternal, Go("rim", bubble) };
		// Prefab comes after the wiring. A clone keeps shield.player on the live player, because
		// Remap only redirects references to objects inside the copied tree.
		Engine.Prefab(bubble);

		Add<Intermediary>("intermediary").CountDowner = Add<UILabel>("countdown", plays);
		objectPooler pool = Add<objectPooler>("pooler");
		// Components can still be added after Prefab, which only takes the object out of the scene
		// list.
		GameObject spike = pool.pooledSpike = Engine.Prefab(Go("spike"));
		spike.AddComponent<Collider2D>();
		spike.AddComponent<pipes>();
		spike.AddComponent<scorer>();
		spike.AddComponent<AudioSource>();
		// A roof clone keeps this y of 6, since Intermediary sets only x when it spawns one.
		pool.roof = Engine.Prefab(Go("roof", null, 0, 6));
		pool.roof.AddComponent<simpleMovement>();
		Add<cloudSpawner>("clouds").cloudAtlas = new[] { "cloud1", "cloud2" }.Select(name => {
			GameObject cloud = Engine.Prefab(Go(name));
			cloud.AddComponent<moveCloud>();
			return cloud;
		}).ToArray();

		Add<enemy>("enemy", null, 14, 3).gameObject.tag = "badReds";
		Add<moveSEnemy>("sideEnemy", null, 16, 1).gameObject.tag = "greens";
		Add<spinEnemy>("spinner", null, 18, 4);
		Add<shootAtPlayer>("shooter", null, 20, 2);
		Add<simpleMovement>("rock", null, 15, -1);
		Add<guideButton>("guides", plays);

		Add<UILabel>("finalScore", over).gameObject.AddComponent<scoreRetrieve>();
		// The name must match a build list entry, or LoadLevel only logs.
		Add<retry>("retry", over).lvlToLoad = "optimizedMainGame";
		leaderboards board = Add<leaderboards>("leaderboard", over);
		board.gameObject.AddComponent<BoxCollider>();
		board.backV = Sprite("back", "button", over);
		board.backV.GetComponent<UISprite>().color = new Color(0.5f, 0.5f, 0.5f);
		board.textV = Add<UIFont>("text", over).gameObject;
		board.loadingScreen1 = Hidden("loading", over);
		// The panel is switched off last, so its children are already built and wired; until it is
		// turned on, nothing in it is found by name or awoken.
		over.SetActive(false);
	}
}
