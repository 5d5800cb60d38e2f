/*
 * Follows the game's opening: Splash seeds a new save and moves to Intro, Intro goes to Anim or,
 * once the opening animation has been shown, straight to Gameplay, and Anim goes on to Gameplay.
 * It also checks Anim's dance floor, the language switch and that each scene runs four seconds
 * without logging an error.
 */
using SmartLocalization;
using UnityEngine;
using Xunit;

public class OpeningTests
{
	[Fact]
	public void SplashSeedsTheSaveThenIntroAndAnimLeadToGameplay ()
	{
		Game.Load ("Splash");
		Game.Do ("wait 1");
		Assert.True (PlayerPrefs.HasKey ("GAME_START_COUNT"));
		Assert.Equal (200, GameConstants.TotalCoins);
		Assert.Equal (50000, GameConstants.TotalCash);
		Assert.True (GameConstants.IsTutorialOn);
		// After one second of Splash the save holds 200 coins, 50000 cash, the tutorial on and
		// idle order timers.
		Assert.Equal (-1, GameConstants.GetOrderCookingTimer (4));
		Game.Do ("wait 10");
		Assert.Equal ("Intro", Engine.SceneName);
		Assert.True (Game.Find<AudioSource> ("Intro").isPlaying);
		Game.Do ("wait 9");
		Assert.Equal ("Anim", Engine.SceneName);
		Game.Do ("wait 14");
		Assert.Null (Player.Find ("Camera").transform.parent);
		Assert.Equal (10f, Game.Find<Camera> ("Camera").fieldOfView);
		Assert.True (Player.Find ("LogoParts5").activeSelf);
		bool saved = false;
		// Stepping frame by frame, up to 400 frames, catches IsStartAnimShown at some point before
		// the scene turns to Gameplay.
		for (int frame = 0; frame < 400 && Engine.SceneName == "Anim"; frame++) {
			saved |= GameConstants.IsStartAnimShown;
			Engine.Step (Engine.FrameTime);
		}
		Assert.True (saved);
		Assert.Equal ("Gameplay", Engine.SceneName);
		Assert.Equal (0, Engine.ErrorCount);
	}

	[Fact]
	public void IntroSkipsTheOpeningAnimationOnceShown ()
	{
		Game.Load ("Intro");
		GameConstants.IsStartAnimShown = true;
		Game.Do ("wait 9");
		Assert.Equal ("Gameplay", Engine.SceneName);
	}

	[Fact]
	public void AnimChangesTheDanceFloorEverySecond ()
	{
		Game.Load ("Anim");
		UnityEngine.Random.InitState (3);
		Game.Do ("wait 12");
		Material floor = Player.Find ("CameraRig").GetComponent<Pathfinding.AnimCamPath> ().DanceFloorMat;
		Assert.NotEqual (0f, floor.mainTextureOffset.x);
		Assert.NotEqual (Color.white.r, floor.color.r);
	}

	[Fact]
	public void ALanguageButtonSwitchesTheTextsAndAnUnknownCodeKeepsThem ()
	{
		Game.Load ("Intro");
		try {
			// The unknown code xx leaves Spanish in place.
			Game.Do ("send Intro ChangeLanguage es\nsend Intro ChangeLanguage xx");
			Assert.Equal ("es", LanguageManager.Instance.CurrentLanguage);
			Engine.LoadScene ("Gameplay");
			Game.Do ("wait 1");
			Gameplay g = Game.Find<Gameplay> ("MainCamera");
			Assert.Equal ("Licor", g.LocalizedTexts [8].text);
			Assert.Equal ("Ingredientes", g.LocalizedTexts [9].text);
			Assert.Contains ("NotificationText: Licor", Game.Do ("send MainCamera CallNotificationPopup Liqueur\nshow"));
		} finally {
			LanguageManager.Instance.ChangeLanguage ("en");
		}
	}

	[Theory]
	[InlineData ("Splash")]
	[InlineData ("Intro")]
	[InlineData ("Anim")]
	[InlineData ("Gameplay")]
	public void EachScenePlaysWithNoError (string scene)
	{
		Game.Load (scene);
		Game.Do ("wait 4");
		Assert.Equal (0, Engine.ErrorCount);
	}
}
