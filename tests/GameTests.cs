using System;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test builds the game through player/ and plays it frame by frame, as the player would.
public class GameTests
{
	public GameTests()
	{
		Player.Build();
		Player.Run(0.1f);
	}

	static T find<T>(string pName)
	{
		return GameObject.Find(pName).GetComponent<T>();
	}

	static string text(string pName)
	{
		return find<GUIText>(pName).text;
	}

	static bool responds(string pName)
	{
		return find<GUIItemButton>(pName).isResponding();
	}

	static void key(KeyCode pKey)
	{
		Input.PressKey(pKey);
		Player.Run(0);
	}

	static void startGame(int pGun)
	{
		Assert.True(Player.Tap("Gun" + pGun + "Button"));
		Player.Run(0.5f);
	}

	static void runUntil(Func<bool> pCondition, float pSeconds)
	{
		for (int i = 0; i < pSeconds * 60 && !pCondition(); i++)
			Player.Run(0);
		Assert.True(pCondition());
	}

	static NormalDuck firstDuck()
	{
		runUntil(() => UnityEngine.Object.FindObjectsOfType<NormalDuck>().Length > 0, 2);
		return UnityEngine.Object.FindObjectsOfType<NormalDuck>()[0];
	}

	static Transform camera()
	{
		return WeaponsManager.Instance.mWeaponCamera.transform;
	}

	static void aimAt(NormalDuck pDuck, float pCameraZ)
	{
		Vector3 lDuck = pDuck.transform.position;
		camera().position = new Vector3(lDuck.x, lDuck.y, pCameraZ);
	}

	static void waitForGameOver()
	{
		runUntil(() => GameObject.Find("CashPlayButton") != null, 15);
		Player.Run(0.1f);
	}

	#region Main menu
	[Fact]
	public void FirstLaunchSwitchesSoundOnPlaysMusicAndShowsBestKills()
	{
		Assert.Equal(1, PlayerPrefs.GetInt("IsFirstTime"));
		Assert.Equal(1, PlayerPrefs.GetInt("IsSoundEnable"));
		Assert.Equal(1, PlayerPrefs.GetInt("IsMusicEnable"));
		Assert.True(PlayAudioSounds.Instance.mMusicSource.isPlaying);
		Assert.Empty(UnityEngine.Object.FindObjectsOfType<Loading>());
		for (int i = 1; i <= 4; i++)
			Assert.Equal("0", text("Gun" + i + "BestKill"));
	}

	[Fact]
	public void SoundButtonsTurnSoundAndMusicOffAndOnAndSwap()
	{
		Assert.True(Player.Tap("SoundButtonOn"));
		Assert.Equal(0, PlayerPrefs.GetInt("IsSoundEnable"));
		Assert.Equal(0, PlayerPrefs.GetInt("IsMusicEnable"));
		Assert.False(PlayAudioSounds.Instance.mMusicSource.isPlaying);
		Assert.Null(GameObject.Find("SoundButtonOn"));
		Assert.True(Player.Tap("SoundButtonOff"));
		Assert.Equal(1, PlayerPrefs.GetInt("IsSoundEnable"));
		Assert.True(PlayAudioSounds.Instance.mMusicSource.isPlaying);
		Assert.Null(GameObject.Find("SoundButtonOff"));
	}

	[Fact]
	public void LeaderboardAsksThePluginAndCashPlayHidesTheBanner()
	{
		Assert.True(Player.Tap("LeaderboardButton"));
		Assert.Equal("Show_Score", NativePlugin.Requests[NativePlugin.Requests.Count - 1]);
		Assert.True(Player.Tap("CashPlay"));
		Assert.Equal("Hide_Banner_Ads", NativePlugin.Requests[NativePlugin.Requests.Count - 1]);
	}

	[Fact]
	public void BackKeyQuitsAndAnUnpaidPurchaseLeavesTheRiflesAsTheyWere()
	{
		MainMenuItemsManager.Instance.OnSelectedEvent(find<GUIItemButton>("BuyButton"));
		Player.Run(0.1f);
		Assert.Contains("InAppNonConsumable -2", NativePlugin.Requests);
		Assert.Equal("0", text("Gun4BestKill"));
		Assert.Equal(1, PlayerPrefs.GetInt("Gun_4Enabled"));
		Assert.False(Application.quitRequested);

		key(KeyCode.Escape);
		Assert.True(Application.quitRequested);
		Assert.Contains("ApplicationQuit", NativePlugin.Requests);
	}
	#endregion

	#region Playing
	[Theory]
	[InlineData(1, "30")]
	[InlineData(2, "5")]
	[InlineData(3, "6")]
	[InlineData(4, "10")]
	public void PickingARifleStartsAGameWithItsMagazine(int pGun, string pMagazine)
	{
		startGame(pGun);
		Assert.True(GamePlayScene.Instance != null);
		Assert.True(MainMenuItemsManager.Instance == null);
		Player.Run(1.6f);
		Assert.Equal(pMagazine, text("BulletsRemainingText"));
	}

	[Fact]
	public void DucksSpawnEverySecondFlyAcrossAndEscape()
	{
		startGame(1);
		NormalDuck lDuck = firstDuck();
		float lStartX = lDuck.transform.position.x;
		Assert.Equal(40, Math.Abs(lStartX));
		Player.Run(1.05f);
		Assert.Equal(2, UnityEngine.Object.FindObjectsOfType<NormalDuck>().Length);
		Player.Run(3);
		Assert.Equal(-lStartX, lDuck.transform.position.x, 1);
		Assert.Equal(string.Empty, text("DucksEscapedText"));
		Player.Run(0.2f);
		Assert.Equal("1", text("DucksEscapedText"));
	}

	[Fact]
	public void FiringSpendsABulletAndKillsADuckThatFallsBackToThePool()
	{
		startGame(1);
		NormalDuck lDuck = firstDuck();
		// Winchester counts only hits farther than 5 units: this one is 4 away.
		aimAt(lDuck, -7);
		key(KeyCode.Space);
		Player.Run(0.2f);
		Assert.Equal("29", text("BulletsRemainingText"));
		Assert.Equal(string.Empty, text("DucksKilledText"));

		aimAt(lDuck, -10);
		Assert.True(Player.Tap("FireWeaponButton"));
		Player.Run(0.1f);
		Assert.Equal("28", text("BulletsRemainingText"));
		Assert.Equal("1", text("DucksKilledText"));
		float lHitY = lDuck.transform.position.y;
		Player.Run(0.6f);
		Assert.True(lDuck.transform.position.y < lHitY - 5);
		Player.Run(1.5f);
		Assert.False(lDuck.gameObject.activeInHierarchy);
		Assert.Equal(string.Empty, text("DucksEscapedText"));
	}

	[Fact]
	public void AnEmptyMagazineShowsReloadAndReloadingRefillsAfterTheReloadTime()
	{
		startGame(2);
		Player.Run(0.6f);
		for (int i = 0; i < 5; i++)
		{
			key(KeyCode.Space);
			Player.Run(0.15f);
		}
		Assert.Equal("0", text("BulletsRemainingText"));
		Assert.True(responds("ReloadButton"));
		Assert.False(responds("FireWeaponButton"));
		Assert.True(find<GUITexture>("ReloadTextImage").enabled);

		Assert.True(Player.Tap("ReloadButton"));
		Assert.True(find<GUITexture>("ReloadingTextImage").enabled);
		Assert.False(responds("ReloadButton"));
		Player.Run(0.45f);
		Assert.Equal("0", text("BulletsRemainingText"));
		Player.Run(0.1f);
		Assert.Equal("5", text("BulletsRemainingText"));
		Assert.False(find<GUITexture>("ReloadingTextImage").enabled);
		Assert.True(responds("FireWeaponButton"));
	}

	[Fact]
	public void TiltPansTheCameraAtTheRifleSpeedUntilPaused()
	{
		startGame(2);
		Input.acceleration = new Vector3(1, -0.5f, 0);
		Player.Run(1);
		Assert.Equal(100, camera().position.x, 0);
		Assert.Equal(-50, camera().position.y, 0);
		Assert.True(Player.Tap("PauseButton"));
		Vector3 lPaused = camera().position;
		Player.Run(1);
		Assert.Equal(lPaused.x, camera().position.x);
	}

	[Fact]
	public void PauseFreezesDucksAndHudAndResumeContinues()
	{
		startGame(1);
		NormalDuck lDuck = firstDuck();
		Assert.True(Player.Tap("PauseButton"));
		Player.Run(0.1f);
		float lX = lDuck.transform.position.x;
		Player.Run(1);
		Assert.Equal(lX, lDuck.transform.position.x);
		Assert.Single(UnityEngine.Object.FindObjectsOfType<NormalDuck>());
		Assert.False(responds("FireWeaponButton"));
		key(KeyCode.Space);
		Assert.Equal("30", text("BulletsRemainingText"));

		Assert.True(Player.Tap("ResumeButton"));
		Player.Run(0.5f);
		Assert.NotEqual(lX, lDuck.transform.position.x);
		Assert.Null(GameObject.Find("ResumeButton"));
		Assert.True(responds("FireWeaponButton"));

		Assert.True(Player.Tap("PauseButton"));
		Player.Run(0.1f);
		lX = lDuck.transform.position.x;
		key(KeyCode.Escape);
		Player.Run(0.5f);
		Assert.NotEqual(lX, lDuck.transform.position.x);
		Assert.Null(GameObject.Find("ResumeButton"));
		Assert.True(responds("FireWeaponButton"));
	}

	[Fact]
	public void EscapeOpensPauseWhereRestartStartsANewGameAndMenuLeaves()
	{
		startGame(1);
		Player.Run(0.5f);
		key(KeyCode.Space);
		key(KeyCode.Escape);
		Player.Run(0.1f);
		GamePlayScene lFirstGame = GamePlayScene.Instance;
		Assert.True(Player.Tap("RestartButton"));
		Player.Run(0.5f);
		Assert.NotEqual(lFirstGame, GamePlayScene.Instance);
		Assert.True(lFirstGame == null);
		Player.Run(0.2f);
		Assert.Equal("30", text("BulletsRemainingText"));

		key(KeyCode.Escape);
		Player.Run(0.1f);
		Assert.True(Player.Tap("MenuButton"));
		Player.Run(0.1f);
		Assert.True(MainMenuItemsManager.Instance != null);
		Assert.True(GamePlayScene.Instance == null);
	}

	[Fact]
	public void QKeyLeavesAGameForTheMainMenu()
	{
		startGame(3);
		key(KeyCode.Q);
		Assert.True(HudLayerItemsManager.Instance == null);
		Player.Run(0.1f);
		Assert.True(MainMenuItemsManager.Instance != null);
		Assert.True(GamePlayScene.Instance == null);
	}

	[Fact]
	public void ComingBackToTheForegroundShowsAnAdAndPausesOnlyInCashMode()
	{
		startGame(1);
		EngineLoop.SendApplicationPause(false);
		Player.Run(0);
		Assert.Equal("Show_FullScreen_Ads", NativePlugin.Requests[NativePlugin.Requests.Count - 1]);
		Assert.True(responds("FireWeaponButton"));

		GameDirector.Instance._emGameMode = GameDirector.eGameMode.CashMode;
		EngineLoop.SendApplicationPause(false);
		Player.Run(0);
		Assert.False(responds("FireWeaponButton"));
		Assert.False(GamePlayScene.Instance.mDucksManager.enabled);
	}

	[Fact]
	public void ADuckOffScreenHasAMarkerAtTheEdgeAndNoneInView()
	{
		startGame(1);
		NormalDuck lDuck = firstDuck();
		Player.Run(0);
		GUITexture lMarker = find<GUITexture>("DuckMarker");
		Assert.True(lMarker.enabled);
		Assert.Equal(lDuck.transform.position.x < 0 ? 0 : 1, lMarker.transform.position.x);
		Assert.Equal(0.5f + lDuck.transform.position.y / 30, lMarker.transform.position.y, 2);
		Assert.True(Player.Tap("PauseButton"));
		Player.Run(0.5f);
		Assert.False(lMarker.enabled);
		Assert.True(Player.Tap("ResumeButton"));
		Player.Run(0.1f);
		Assert.True(lMarker.enabled);
		Player.Run(1.5f);
		Assert.False(lMarker.enabled);
	}
	#endregion

	#region Game over
	[Fact]
	public void FiveEscapesEndTheGameWithANewBestKillSentAndShownOnTheMenu()
	{
		startGame(2);
		aimAt(firstDuck(), -10);
		key(KeyCode.Space);
		waitForGameOver();
		Assert.Equal("5", text("DucksEscapedText"));
		Assert.Equal("1", text("GameOverKilledText"));
		Assert.Equal("1", text("GameOverBestKillText"));
		Assert.Equal(1, PlayerPrefs.GetInt("MauserRifle_BestKill"));
		Assert.Contains("Send_Score 2_1", NativePlugin.Requests);

		Assert.True(Player.Tap("MenuButton"));
		Player.Run(0.1f);
		Assert.Equal("1", text("Gun2BestKill"));
		Assert.Equal("0", text("Gun1BestKill"));
	}

	[Fact]
	public void TheRatingPromptComesAfterTenGameOversUntilItIsGiven()
	{
		startGame(1);
		PlayerPrefs.SetInt("RateItCount", 9);
		waitForGameOver();
		Assert.DoesNotContain("RateApplication", NativePlugin.Requests);
		Assert.Equal(10, PlayerPrefs.GetInt("RateItCount"));

		Assert.True(Player.Tap("RestartButton"));
		waitForGameOver();
		Assert.Contains("RateApplication", NativePlugin.Requests);
		Assert.Equal(0, PlayerPrefs.GetInt("RateItCount"));

		PlayerPrefs.SetInt("RateItCount", 10);
		NativePlugin.SetAnswer("RateApplication", "true");
		Assert.True(Player.Tap("RestartButton"));
		waitForGameOver();
		Assert.Equal(1, PlayerPrefs.GetInt("IsRateItDone"));
	}

	[Theory]
	[InlineData(true)]
	[InlineData(false)]
	public void CashPlayPopUpClosesAndBringsBackMenuAndRestart(bool pByEscape)
	{
		startGame(1);
		waitForGameOver();
		Assert.True(Player.Tap("CashPlayButton"));
		Player.Run(0);
		Assert.True(GameDirector.Instance.PromotionPoUps);
		Assert.False(responds("MenuButton"));
		if (pByEscape)
			key(KeyCode.Escape);
		else
			Assert.True(Player.Tap("CashPlay_No"));
		Player.Run(0);
		Assert.Null(GameObject.Find("CashPlay_No"));
		Assert.False(GameDirector.Instance.PromotionPoUps);
		Assert.True(responds("MenuButton"));
		Assert.True(responds("RestartButton"));
		Assert.False(responds("CashPlayButton"));
	}
	#endregion

	[Fact]
	public void CashplayAdapterPassesMessagesToSubscribersAndDropsThemWithoutAny()
	{
		CashplayAdapter lAdapter = new GameObject().AddComponent<CashplayAdapter>();
		lAdapter.onGameResult("dropped");
		string lReceived = null;
		lAdapter.OnGameResult += status => lReceived = status;
		lAdapter.onGameResult("won");
		Assert.Equal("won", lReceived);
	}

	#region Rules
	[Fact]
	public void ActionsKeepTheirTimingEaseToTheirEndValueAndRepeatUntilTheHolderGoes()
	{
		GameObject lHolder = new GameObject("Holder");
		GameObject lTarget = new GameObject("Target");
		CMoveTo lMove = CMoveTo.create(lHolder, lTarget, new Vector3(3, 4, 0), 0.3f);
		CEaseExponential lEase = lHolder.AddComponent<CEaseExponential>();
		lEase.actionWithAction(lMove, EaseType.EaseIn);
		bool lDone = false;
		CSequence.create(lHolder, lEase, CDelayTime.create(lHolder, 0.2f), CCallFunc.create(lHolder, () => lDone = true)).runAction();
		Player.Run(0.48f);
		Assert.Equal(new Vector3(3, 4, 0), lTarget.transform.position);
		Assert.False(lDone);
		Player.Run(0.04f);
		Assert.True(lDone);

		int lCount = 0;
		CRepeat.create(lHolder, CCallFunc.create(lHolder, () => lCount++), -1).runAction();
		Player.Run(0.5f);
		Assert.Equal(30, lCount);
		UnityEngine.Object.Destroy(lHolder);
		Player.Run(0);
		lCount = 0;
		Player.Run(0.5f);
		Assert.Equal(0, lCount);
	}

	[Fact]
	public void EnableAllButtonsLeavesADisabledButtonOff()
	{
		MainMenuItemsManager.Instance.DisableAllButtons();
		Assert.True(Player.Tap("Gun1Button"));
		Player.Run(0.5f);
		Assert.True(GamePlayScene.Instance == null);
		MainMenuItemsManager.Instance.EnableAllButtons();
		Assert.True(responds("Gun1Button"));
		Assert.False(responds("BuyButton"));
		Assert.False(responds("CancelButton"));
	}

	[Fact]
	public void ASceneSwitchSwapsOneFrameAfterTheNewSceneIsMade()
	{
		GameDirector.Instance.replaceScene("GamePlay");
		Assert.False(responds("Gun1Button"));
		Player.Run(0);
		Assert.Single(UnityEngine.Object.FindObjectsOfType<GamePlayScene>());
		Assert.Single(UnityEngine.Object.FindObjectsOfType<MainMenuScene>());
		Player.Run(0);
		Assert.Empty(UnityEngine.Object.FindObjectsOfType<MainMenuScene>());
	}
	#endregion
}
