/*
 * Drives a scripted Game through "press" and "wait" commands and checks the text log it returns,
 * the PlayerPrefs it leaves and the scene objects it builds. The tests cover launch order, menu
 * buttons, level unlocking, the shared sound manager and how showAds and canHitApi gate ads.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Game;

public class MenuTests {

	[Fact]
	public void LaunchStartsMusicStoresFirstPrefsAndAsksAnAdThenABanner () {
		var game = new Game ();
		Assert.Contains ("scene SplashScene\nmusic BgMusic\nscene MainMenu\nad for scene 1\n", game.launched);
		Assert.Equal ((1, 1, 1), (PlayerPrefs.GetInt ("showAds"), PlayerPrefs.GetInt ("LevelSelected"), PlayerPrefs.GetInt ("LevelInfo")));
		// The waits add up, so the banner must appear after more than 0.9 and no later than 1.1
		// seconds from launch.
		Assert.DoesNotContain ("banner", game.Run ("wait 0.9"));
		Assert.Contains ("banner", game.Run ("wait 0.2"));
	}

	[Fact]
	public void MainMenuButtonsReachTheirServicesAndBillingAnswersUnpaid () {
		var game = new Game ();
		Assert.Contains ("open https://play.google.com/store/apps/details?id=com.quarevio.block.city.parking&hl=en", game.Run ("press RateUs"));
		Assert.Contains ("open " + PluginManager.instance.moreAppsUrl, game.Run ("press MoreGames"));
		Assert.Contains ("reward video", game.Run ("press RewardVideo"));
		Assert.Contains ("leaderboard: no player is signed in", game.Run ("press LeaderBoard"));
		// Count totals both presses, so NoAds and Restore each report unpaid once, and showAds
		// staying 1 shows neither turned ads off.
		Assert.Equal (2, Count (game.Run ("press NoAds", "press Restore"), "billing: unpaid, nothing was bought"));
		Assert.Equal (1, PlayerPrefs.GetInt ("showAds"));
		Assert.Contains ("sound ButtonClicked\nscene LevelSelection", game.Run ("press Play"));
	}

	[Fact]
	public void LevelSelectionUnlocksUpToLevelInfoAndOpensTheLevel () {
		var game = new Game ("LevelInfo=3");
		game.Run ("press Play");
		Assert.True (GameObject.Find ("Level_3").GetComponent<Button> ().interactable);
		// With LevelInfo 3, Level_3 is the highest open level, and pressing Level_4 loads no
		// scene.
		Assert.Contains ("Level_4 locked", game.Run ("press Level_4", "show"));
		Assert.Contains ("scene GamePlay", game.Run ("press Level_3"));
		Assert.Equal (3, PlayerPrefs.GetInt ("LevelSelected"));
		Assert.Contains ("scene MainMenu", new Game ().Run ("press Play", "press Back"));
	}

	[Fact]
	public void OneSoundManagerPlaysButtonsAndHalvesTheMusicInGamePlay () {
		var game = new Game ();
		var sound = SoundManager.instance;
		Assert.Contains ("sound ButtonClicked", game.Run ("press Play", "press Level_1"));
		Assert.Equal (0.5f, sound.BgSound.volume);
		game.Run ("press Ok", "press Pause", "press Home");
		// Unity's bool conversion checks that the kept instance was not destroyed when leaving
		// GamePlay.
		Assert.Same (sound, SoundManager.instance);
		Assert.True (sound);
		Assert.Equal (1f, sound.BgSound.volume);
	}

	[Fact]
	public void SceneAdsNeedShowAdsAndNoCanHitApiBannersNeedShowAdsRewardVideosAlwaysShow () {
		var noAds = new Game ("showAds=0");
		// With showAds 0 the scene ad is refused and no banner comes, yet reward videos still
		// play.
		Assert.Contains ("**Ad Calling Failed Due To Personal Reasons**", noAds.launched);
		Assert.DoesNotContain ("banner", noAds.Run ("wait 1.1"));
		Assert.Contains ("reward video", noAds.Run ("press RewardVideo"));
		Assert.Equal (0, PlayerPrefs.GetInt ("showAds"));

		var apiBlocked = new Game ("showAds=1 canHitApi=1");
		// canHitApi stops only the scene ad, while the banner still follows showAds.
		Assert.DoesNotContain ("ad for scene", apiBlocked.launched);
		Assert.Contains ("banner", apiBlocked.Run ("wait 1.1"));
	}
}
