// The start. It does the Unity player's part for this game, which cannot run here: it builds in code
// the objects that the game's scenes and prefabs hold (only the objects and fields that the scripts
// use), runs frames of 1/60 s through the engine stand-in, and turns typed commands into touches, keys
// and tilt. Game time passes only with the commands.
using System;
using System.Globalization;
using UnityEngine;

public static class Player
{
	/// <summary>
	/// Length of every frame in seconds; Run turns a wait into frames with it, e.g. 0.1 s / (1/60
	/// s) = 6 frames.
	/// </summary>
	public const float FrameTime = 1f / 60f;
	/// <summary>
	/// Set by Build and used by prefab() as the parent of every prefab, so Build must run before
	/// any of the build helpers.
	/// </summary>
	static GameObject sPrefabs;

	public static void Main()
	{
		// The scene graph is built first, then a short run of 6 frames lets the first scene's
		// scripts start before any command is read.
		Build();
		Run(0.1f);
		string lLine;
		// The loop stops when a frame asks to quit, when input reaches its end and ReadLine
		// returns null, or when Command returns false.
		while (!Application.quitRequested && (lLine = Console.ReadLine()) != null)
		{
			try
			{
				if (!Command(lLine))
					break;
			}
			catch (FormatException)
			{
				// The FormatException comes from number() on a tilt or wait argument. It is thrown
				// before anything is set, so a bad tilt leaves the old acceleration in place.
				Console.WriteLine("not a number: " + lLine);
			}
		}
	}

	#region Scenes and prefabs
	// Clears the engine, then builds the first scene, the scene, screen and rifle prefabs, and switches
	// the first scene on. Prefabs stay inactive under a holder until they are instantiated.
	public static void Build()
	{
		EngineLoop.Reset();
		// A fixed seed: the same commands give the same flights.
		UnityEngine.Random.InitState(1);
		sPrefabs = new GameObject("Prefabs");
		sPrefabs.SetActive(false);
		GameObject lFirstScene = new GameObject("FirstScene");
		// The first scene stays inactive while it is built and is switched on last, so its scripts
		// first run with every field and Resources entry below already set.
		lFirstScene.SetActive(false);

		PlayAudioSounds lAudio = child(lFirstScene, "PlayAudioSounds").AddComponent<PlayAudioSounds>();
		// PlayAudioSounds finds clips by these names. A name missing here makes playSound do
		// nothing and gives playBgMusic a null clip.
		string[] lClips = { "BgMusic", "Button", "Gun1Fire", "Gun2Fire", "Gun3Fire", "Gun4Fire", "Gun1Reload", "Gun2Reload", "Gun3Reload", "Gun4Reload" };
		lAudio.mArrClips = Array.ConvertAll(lClips, name => new AudioClip(name));
		lAudio.mSoundSource = lAudio.gameObject.AddComponent<AudioSource>();
		// There are two sources so that the looping music can be stopped on its own without
		// touching the one-shot sounds.
		lAudio.mMusicSource = lAudio.gameObject.AddComponent<AudioSource>();

		GameDirector lDirector = child(lFirstScene, "GameDirector").AddComponent<GameDirector>();
		// Each scene takes its name from its prefab in scene(), so mFirstScene must equal the name
		// given in buildLoading.
		lDirector.mArrScenes = new SceneData[] { scene(buildLoading()), scene(buildMainMenu()), scene(buildGamePlay()) };
		lDirector.mFirstScene = "Loading";

		buildMainMenuScreen();
		buildHudScreen();
		buildPausedScreen();
		buildGameOverScreen();
		GameObject lCashPlay = prefab("GameCashPlayItemsManager");
		lCashPlay.AddComponent<GameCashPlayItemsManager>();
		button(lCashPlay, "CashPlay_No", 0.5f, 0.2f);
		// Screens are registered under their object name, which is the name
		// ScreenManager.LoadScreen passes to Resources.Load.
		Resources.Add(lCashPlay.name, lCashPlay);

		lFirstScene.SetActive(true);
	}

	static GameObject buildLoading()
	{
		GameObject lScene = prefab("Loading");
		lScene.AddComponent<Loading>();
		return lScene;
	}

	static GameObject buildMainMenu()
	{
		GameObject lScene = prefab("MainMenu");
		lScene.AddComponent<MainMenuScene>();
		child(lScene, "MainMenuScreenManager").AddComponent<MainMenuScreenManager>();
		return lScene;
	}

	static GameObject buildGamePlay()
	{
		GameObject lScene = prefab("GamePlay");
		GamePlayScene lGamePlay = lScene.AddComponent<GamePlayScene>();

		// More than 5 units back from the ducks' plane at z = 0.
		GameObject lCameraObject = child(lScene, "WeaponCamera");
		lCameraObject.transform.position = new Vector3(0, 0, -10);
		Camera lCamera = lCameraObject.AddComponent<Camera>();
		// Half the view height is 15 world units, so the camera sees a band 30 units tall.
		lCamera.orthographicSize = 15;
		// Tilt moves this camera, so the ducks drift out of view and the tracker's markers follow
		// what the camera does.
		lGamePlay.mAccelerometerHandler = lCameraObject.AddComponent<AccelerometerPanning>();

		lGamePlay.mWeaponsManager = child(lScene, "WeaponsManager").AddComponent<WeaponsManager>();
		lGamePlay.mWeaponsManager.mWeaponCamera = lCamera;
		lGamePlay.mWeaponsManager.mArrWeaponsPrefabs = new GameObject[] { rifle<WinchesterRifle>(), rifle<MauserRifle>(), rifle<SavageRifle>(), rifle<ModernRifle>() };

		lGamePlay.mDucksManager = child(lScene, "DucksManager").AddComponent<DucksManager>();
		lGamePlay.mDucksManager.mNormalDuckPrefab = buildDuck();

		GUITexture lAlphaLayer = texture(lScene, "AlphaLayer", 0.5f, 0.5f);
		// The inset is centred on the (0.5, 0.5) position and covers the whole screen; on 800×480
		// it is (-400, -240, 800, 480).
		lAlphaLayer.pixelInset = new Rect(-Screen.width / 2, -Screen.height / 2, Screen.width, Screen.height);
		// It starts as fully transparent black, and AlphaLayerHandler changes only the alpha
		// later.
		lAlphaLayer.color = new Color(0, 0, 0, 0);
		lGamePlay.mPopUpAlphaLayer = lAlphaLayer.gameObject.AddComponent<AlphaLayerHandler>();

		OnScreenObjectTracker lTracker = child(lScene, "OnScreenObjectTracker").AddComponent<OnScreenObjectTracker>();
		lTracker.mCamera = lCamera;
		// The marker template sits under the inactive prefab holder, so only the copies made by
		// createTrackerFor appear.
		lTracker.mTrackerPrefab = texture(sPrefabs, "DuckMarker", 0, 0).gameObject;

		child(lScene, "HudLayerScreenManager").AddComponent<HudLayerScreenManager>();
		child(lScene, "PopUpScreenManager").AddComponent<PopUpScreenManager>();
		child(lScene, "CashPlayScreenManager").AddComponent<CashPlayScreenManager>();
		return lScene;
	}

	static GameObject rifle<T>() where T : WeaponBaseClass
	{
		// The prefab is named after the class, e.g. "WinchesterRifle", and carries one component
		// of that type.
		GameObject lRifle = prefab(typeof(T).Name);
		lRifle.AddComponent<T>();
		return lRifle;
	}

	// The pool keeps the root; the duck's script, collider and animation sit on its child.
	static GameObject buildDuck()
	{
		GameObject lRoot = prefab("NormalDuck");
		GameObject lBody = child(lRoot, "Duck");
		NormalDuck lDuck = lBody.AddComponent<NormalDuck>();
		SphereCollider lCollider = lBody.AddComponent<SphereCollider>();
		// A radius of 3 world units, measured against the 30-unit view height.
		lCollider.radius = 3;
		lBody.AddComponent<Animation>();
		lDuck.mDuckRenderer = lBody.AddComponent<SkinnedMeshRenderer>();
		lDuck.mDuckCollider = lCollider;
		lDuck.mDuckMovementSpeed = 20;
		lDuck.mDuckCreateBoundXaxis = 40;
		lDuck.mDuckCreateBoundYaxis = 10;
		return lRoot;
	}

	static void buildMainMenuScreen()
	{
		GameObject lScreen = prefab("MainMenuItemsManager");
		MainMenuItemsManager lMenu = lScreen.AddComponent<MainMenuItemsManager>();
		lMenu.mArrGunBestKills = new GUIText[4];
		// Gun 1 has no lock, so guns 2 to 4 map to indexes i − 2: gun 2 → 0 and gun 4 → 2.
		lMenu.mArrLockImages = new GameObject[3];
		for (int i = 1; i <= 4; i++)
		{
			// x = 0.2·i puts the four guns at 0.2, 0.4, 0.6 and 0.8 of the screen width.
			button(lScreen, "Gun" + i + "Button", 0.2f * i, 0.7f);
			lMenu.mArrGunBestKills[i - 1] = text(lScreen, "Gun" + i + "BestKill", 0.2f * i, 0.6f);
			if (i > 1)
				lMenu.mArrLockImages[i - 2] = texture(lScreen, "Gun" + i + "Lock", 0.2f * i, 0.8f).gameObject;
		}
		lMenu.mSoundOnButton = button(lScreen, "SoundButtonOn", 0.1f, 0.1f).gameObject;
		lMenu.mSoundOffButton = button(lScreen, "SoundButtonOff", 0.25f, 0.1f).gameObject;
		button(lScreen, "CashPlay", 0.5f, 0.1f);
		button(lScreen, "LeaderboardButton", 0.9f, 0.1f);

		lMenu.mAlphaLayer = texture(lScreen, "AlphaLayer", 0.5f, 0.5f);
		lMenu.mAlphaLayer.pixelInset = new Rect(-Screen.width / 2, -Screen.height / 2, Screen.width, Screen.height);
		// A white layer at zero alpha; CChangeColorGUITexture can fade it in without changing its
		// colour.
		lMenu.mAlphaLayer.color = new Color(1, 1, 1, 0);
		lMenu.mAlphaLayer.gameObject.AddComponent<CChangeColorGUITexture>();

		// The purchase pop-up waits off screen, above it.
		lMenu.mPurchasePopUp = child(lScreen, "PurchasePopUp");
		// A y of 1.5 is above the top edge, where 1 is the top. Tap refuses its buttons there, and
		// show leaves out buttons above y = 1.
		lMenu.mPurchasePopUp.transform.position = new Vector3(0.5f, 1.5f, 0);
		lMenu.mPurchasePopUp.AddComponent<CMoveTo>();
		lMenu.mPurchasePopUp.AddComponent<CEaseExponential>();
		lMenu.mPurchasePopUp.AddComponent<CCallFunc>();
		lMenu.mPurchasePopUp.AddComponent<CSequence>();
		lMenu.mBuyBtton = button(lMenu.mPurchasePopUp, "BuyButton", 0.4f, 1.5f);
		lMenu.mCancelButton = button(lMenu.mPurchasePopUp, "CancelButton", 0.6f, 1.5f);
		// Disabled buttons report isResponding as false, so these ignore touches until
		// setDisabled(false) is called.
		lMenu.mBuyBtton.mIsDisabled = true;
		lMenu.mCancelButton.mIsDisabled = true;
		Resources.Add(lScreen.name, lScreen);
	}

	static void buildHudScreen()
	{
		GameObject lScreen = prefab("HudLayerItemsManager");
		HudLayerItemsManager lHud = lScreen.AddComponent<HudLayerItemsManager>();
		lHud.mPauseBtn = button(lScreen, "PauseButton", 0.95f, 0.9f).gameObject;
		lHud.mFireWeaponButton = button(lScreen, "FireWeaponButton", 0.9f, 0.15f).gameObject;
		lHud.mReloadButton = button(lScreen, "ReloadButton", 0.1f, 0.15f).gameObject;
		lHud.mDucksEscapedText = text(lScreen, "DucksEscapedText", 0.1f, 0.9f);
		lHud.mDucksKilledText = text(lScreen, "DucksKilledText", 0.3f, 0.9f);
		lHud.mBulletsRemainingText = text(lScreen, "BulletsRemainingText", 0.5f, 0.9f);
		lHud.mReloadTextImage = texture(lScreen, "ReloadTextImage", 0.5f, 0.3f);
		lHud.mReloadingTextImage = texture(lScreen, "ReloadingTextImage", 0.5f, 0.2f);
		Resources.Add(lScreen.name, lScreen);
	}

	static void buildPausedScreen()
	{
		GameObject lScreen = prefab("GamePausedItemsManager");
		lScreen.AddComponent<GamePausedItemsManager>();
		button(lScreen, "MenuButton", 0.3f, 0.5f);
		button(lScreen, "RestartButton", 0.5f, 0.5f);
		button(lScreen, "ResumeButton", 0.7f, 0.5f);
		Resources.Add(lScreen.name, lScreen);
	}

	static void buildGameOverScreen()
	{
		GameObject lScreen = prefab("GameOverItemsManager");
		GameOverItemsManager lGameOver = lScreen.AddComponent<GameOverItemsManager>();
		lGameOver.mMenu = button(lScreen, "MenuButton", 0.3f, 0.4f);
		lGameOver.mRestart = button(lScreen, "RestartButton", 0.5f, 0.4f);
		lGameOver.mCashPlay = button(lScreen, "CashPlayButton", 0.7f, 0.4f);
		lGameOver.mDucksKilledText = text(lScreen, "GameOverKilledText", 0.4f, 0.7f);
		lGameOver.mBestKillText = text(lScreen, "GameOverBestKillText", 0.6f, 0.7f);
		lGameOver.mNewBestKillImage = texture(lScreen, "NewBestKillImage", 0.5f, 0.8f).gameObject;
		Resources.Add(lScreen.name, lScreen);
	}

	static SceneData scene(GameObject pPrefab)
	{
		SceneData lScene = new SceneData();
		lScene._scenePrefab = pPrefab;
		lScene._sceneName = pPrefab.name;
		return lScene;
	}

	static GameObject prefab(string pName)
	{
		return child(sPrefabs, pName);
	}

	static GameObject child(GameObject pParent, string pName)
	{
		GameObject lObject = new GameObject(pName);
		lObject.transform.parent = pParent.transform;
		return lObject;
	}

	// A 40 pixel square at (x, y), in fractions of the screen.
	static GUITexture texture(GameObject pParent, string pName, float x, float y)
	{
		GUITexture lTexture = child(pParent, pName).AddComponent<GUITexture>();
		lTexture.transform.position = new Vector3(x, y, 0);
		// The inset is an offset from the position, so −20 to +20 centres the square on (x, y); x
		// = 0.5 on a screen 800 wide puts it at 380–420 px.
		lTexture.pixelInset = new Rect(-20, -20, 40, 40);
		return lTexture;
	}

	static GUIItemButton button(GameObject pParent, string pName, float x, float y)
	{
		return texture(pParent, pName, x, y).gameObject.AddComponent<GUIItemButton>();
	}

	static GUIText text(GameObject pParent, string pName, float x, float y)
	{
		// Text gets only a position and no inset, because hit testing and Tap use GUITexture
		// alone.
		GUIText lText = child(pParent, pName).AddComponent<GUIText>();
		lText.transform.position = new Vector3(x, y, 0);
		return lText;
	}
	#endregion

	#region Frames and commands
	// Runs that much game time, one frame at the least.
	public static void Run(float pSeconds)
	{
		// The frame count is rounded with a minimum of 1: 0.1 s → 6 frames, 0.01 s → 0.6 → 1
		// frame, and Run(0) gives 1 frame.
		int lFrames = Math.Max(1, (int)Math.Round(pSeconds / FrameTime));
		for (int i = 0; i < lFrames; i++)
			EngineLoop.RunFrame(FrameTime);
	}

	// A touch on the on-screen item of that name: the mouse released at its centre for one frame.
	public static bool Tap(string pName)
	{
		// When several textures match, e.g. a MenuButton on two screens, the first one
		// FindObjectsOfType returns is tapped.
		foreach (GUITexture lTexture in UnityEngine.Object.FindObjectsOfType<GUITexture>())
		{
			Vector3 lCentre = centre(lTexture);
			// Only the enabled flag and an on-screen centre are checked, not isResponding, so a
			// tap on a non-responding button still goes through and GUIItem ignores it.
			if (lTexture.name == pName && lTexture.enabled && lCentre.x >= 0 && lCentre.x <= Screen.width && lCentre.y >= 0 && lCentre.y <= Screen.height)
			{
				// The release is followed by one frame, in which GUIItem.Update sees
				// GetMouseButtonUp and hit-tests the mouse position.
				Input.ReleaseMouse(lCentre);
				Run(0);
				return true;
			}
		}
		return false;
	}

	static Vector3 centre(GUITexture pTexture)
	{
		Rect lInset = pTexture.pixelInset;
		Vector3 lPosition = pTexture.transform.position;
		// Fraction times screen size plus the inset's middle: position (0.9, 0.15) on 800×480 with
		// inset (-20, -20, 40, 40) gives (720, 72).
		return new Vector3(lPosition.x * Screen.width + lInset.x + lInset.width / 2, lPosition.y * Screen.height + lInset.y + lInset.height / 2, 0);
	}

	// Runs one typed command; false once the game should end.
	public static bool Command(string pLine)
	{
		// Splitting on spaces and tabs with empty entries dropped means a blank line gives no
		// words and is ignored.
		string[] lWords = pLine.Split(new char[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
		if (lWords.Length == 0)
			return true;
		// A missing argument becomes an empty string: tap then matches nothing, key fails
		// TryParse, and wait throws FormatException, which Main catches.
		string lArgument = lWords.Length > 1 ? lWords[1] : string.Empty;
		KeyCode lKey;
		switch (lWords[0])
		{
		case "tap":
			if (!Tap(lArgument))
				Console.WriteLine("not on screen: " + lArgument);
			break;
		case "key":
			// Matching ignores case, so "Space" and "space" both give KeyCode.Space.
			if (Enum.TryParse(lArgument, true, out lKey))
			{
				Input.PressKey(lKey);
				Run(0);
			}
			else
				Console.WriteLine("keys: space, r, q, escape");
			break;
		case "tilt":
			// A missing y counts as 0, and z is always 0.
			Input.acceleration = new Vector3(number(lArgument), number(lWords.Length > 2 ? lWords[2] : "0"), 0);
			Run(0);
			break;
		case "wait":
			Run(number(lArgument));
			break;
		case "background":
		case "foreground":
			// "background" sends pause true and "foreground" sends false.
			EngineLoop.SendApplicationPause(lWords[0] == "background");
			Run(0);
			break;
		case "show":
			show();
			Run(0);
			break;
		case "quit":
			// quit returns at once, without running a frame.
			return false;
		default:
			Console.WriteLine("commands: tap NAME, key NAME, tilt X Y, wait SECONDS, background, foreground, show, quit");
			break;
		}
		// Any other command ends the loop if the frame it ran asked to quit.
		return !Application.quitRequested;
	}

	static float number(string pText)
	{
		// Invariant culture makes "0.5" parse the same way in every locale.
		return float.Parse(pText, CultureInfo.InvariantCulture);
	}

	static void show()
	{
		foreach (GUIText lText in UnityEngine.Object.FindObjectsOfType<GUIText>())
		{
			if (lText.enabled)
				Console.WriteLine("text " + lText.name + ": " + lText.text);
		}
		string lButtons = string.Empty;
		foreach (GUIItemButton lButton in UnityEngine.Object.FindObjectsOfType<GUIItemButton>())
		{
			// Buttons above y = 1, such as the purchase pop-up's buttons while parked, are left
			// out.
			if (lButton.isResponding() && lButton.transform.position.y <= 1)
				lButtons += " " + lButton.name;
		}
		Console.WriteLine("buttons:" + lButtons);
		// The camera line is printed only while a WeaponsManager instance exists.
		if (WeaponsManager.Instance != null)
			Console.WriteLine("camera: " + WeaponsManager.Instance.mWeaponCamera.transform.position);
		foreach (NormalDuck lDuck in UnityEngine.Object.FindObjectsOfType<NormalDuck>())
			Console.WriteLine("duck at " + lDuck.transform.position);
		foreach (GUITexture lMarker in UnityEngine.Object.FindObjectsOfType<GUITexture>())
		{
			if (lMarker.enabled && lMarker.name == "DuckMarker")
				Console.WriteLine(string.Format(CultureInfo.InvariantCulture, "marker at ({0:0.00}, {1:0.00})", lMarker.transform.position.x, lMarker.transform.position.y));
		}
		// This relies on PlayAudioSounds.Instance, which is set in its Start.
		Console.WriteLine("music: " + (PlayAudioSounds.Instance.mMusicSource.isPlaying ? "on" : "off"));
	}
	#endregion
}
