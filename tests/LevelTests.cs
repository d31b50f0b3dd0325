/*
 * Plays whole levels through console commands and checks the shown objects, texts, prefs and
 * printed lines. Game.Level launches a fresh game with the given saved prefs, then presses Play
 * and a level. Most tests then press Ok, because the objective panel holds timeScale at 0.000001
 * until then. Waits are real seconds at 60 frames each, and the extra tenths in some waits cover
 * frame rounding around a deadline.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Game;

public class LevelTests {

	[Fact]
	public void ObjectiveHoldsTimeUntilOkAndPauseResumeRestartHomeWork () {
		// Level 4 shows the water, respawn and car controls, not the walking ones.
		var game = Level (4);
		Assert.Equal ("Put out the 5 fires before the water runs out.", Text ("ObjectiveText"));
		Assert.Equal (0.000001f, Time.timeScale);
		Assert.True (Shown ("NumberOf_Fires") && Shown ("WaterButton") && Shown ("RespawnButton") && Shown ("RccControls"));
		Assert.False (Shown ("TpcControls") || Shown ("RevolvingCamera"));
		game.Run ("press Ok");
		Assert.Equal (1f, Time.timeScale);
		// Pausing asks for an ad with GamePlay's build index, 3, and drops timeScale below 0.001.
		Assert.Contains ("ad for scene 3", game.Run ("press Pause"));
		Assert.True (Shown ("PauseImage") && Time.timeScale < 0.001f);
		game.Run ("press Resume");
		Assert.False (Shown ("PauseImage"));
		Assert.Equal (1f, Time.timeScale);
		// Restart reloads GamePlay, so the objective panel shows again.
		Assert.Contains ("scene GamePlay", game.Run ("press Pause", "press Restart"));
		Assert.True (Shown ("ObjectiveImage"));
		Assert.Contains ("scene MainMenu", game.Run ("press Ok", "press Pause", "press Home"));
	}

	[Fact]
	public void CompletingTheHighestLevelUnlocksTheNextAndShowsThePanelTwoSecondsLater () {
		// LevelInfo=2 makes level 2 the highest unlocked. Five rams at 0.2 each empty its bar.
		var game = Level (2, "LevelInfo=2");
		var output = game.Run ("press Ok", "hit RccCar2 Enemy2 5", "wait 4.1");
		Assert.Contains ("sound LevelComplete", output);
		// Finishing the highest level raises LevelInfo from 2 to 3. The panel follows about 2
		// seconds after the sound.
		Assert.Equal (3, PlayerPrefs.GetInt ("LevelInfo"));
		Assert.False (Shown ("LevelCompleteImage"));
		Assert.Contains ("ad for scene 2", game.Run ("wait 2.1"));
		Assert.True (Shown ("LevelCompleteImage"));
		game.Run ("press Next");
		Assert.Equal ((3, "Crush 8 zombies before the time runs out."), (PlayerPrefs.GetInt ("LevelSelected"), Text ("ObjectiveText")));
	}

	[Fact]
	public void ReplayingALowerLevelUnlocksNothingAndNextAfterLevelSevenGoesHome () {
		// Finishing level 7 with LevelInfo=7 still stores 8. Next then finds no level 8 and goes
		// to MainMenu.
		var game = Level (7, "LevelInfo=7");
		game.Run ("press Ok", "hit RccCar7 Enemy7 10", "wait 6.2");
		Assert.Equal (8, PlayerPrefs.GetInt ("LevelInfo"));
		Assert.Contains ("scene MainMenu", game.Run ("press Next"));
		Assert.Equal (7, PlayerPrefs.GetInt ("LevelSelected"));

		// Level 5 is below the highest, so LevelInfo stays 7.
		game = Level (5, "LevelInfo=7");
		game.Run ("press Ok", "hit RccTruck5 Enemy5 10", "wait 6.2");
		Assert.True (Shown ("LevelCompleteImage"));
		Assert.Equal (7, PlayerPrefs.GetInt ("LevelInfo"));
	}

	[Fact]
	public void LevelOneZombiesCostTenHealthWithThreeSecondsOfImmunityAndZeroFails () {
		var game = Level (1);
		// Three hits on three frames cost only 10 health, 100 to 90, because the later two fall
		// within the immunity.
		game.Run ("press Ok", "hit Tpc Zombie1_1 3");
		Assert.Equal ("90", Text ("HealthText"));
		string output = "";
		// Nine more hits, 3 seconds apart, take 90 down to 0. The fail sound and ad come once, and
		// the panel about 2 seconds later.
		for (int hit = 2; hit <= 10; hit++)
			output += game.Run ("wait 3", "hit Tpc Zombie1_2");
		Assert.Equal ((1, 1), (Count (output, "sound LevelFail"), Count (output, "ad for scene 2")));
		Assert.False (Shown ("LevelFailImage"));
		game.Run ("wait 2.1");
		Assert.True (Shown ("LevelFailImage"));
	}

	[Fact]
	public void LevelOneDoorSwitchesToTheCarAndTheTaskBarCompletesTheLevel () {
		var game = Level (1);
		game.Run ("press Ok", "enter Tpc CarZone");
		Assert.True (Shown ("DoorTOEnter"));
		game.Run ("press DoorTOEnter");
		Assert.False (Shown ("Tpc") || Shown ("Car1") || Shown ("Point0") || Shown ("TpcControls"));
		Assert.True (Shown ("RccCar1") && Shown ("Point1") && Shown ("RccControls") && Shown ("RespawnButton"));
		Assert.Equal (GameObject.Find ("RccCar1").transform, Object.FindObjectOfType<RCC_Camera> ().playerCar);
		// The 2 seconds before the exit do not count. After re-entry, completion comes only once
		// more than 3 seconds have passed.
		var output = game.Run ("enter RccCar1 TargetZone", "wait 2", "exit RccCar1 TargetZone", "enter RccCar1 TargetZone", "wait 2");
		Assert.True (Shown ("TaskCompleteBAR"));
		Assert.DoesNotContain ("LevelComplete", output);
		Assert.Contains ("sound LevelComplete", game.Run ("wait 1.1"));
	}

	[Fact]
	public void RammingEmptiesTheDamageBarThenFreezesBothCarsAndCompletes () {
		var game = Level (2);
		// The car controls appear between 4.9 and 5.1 seconds after Ok.
		game.Run ("press Ok", "wait 4.9");
		Assert.False (Shown ("RccControls"));
		game.Run ("wait 0.2", "hit RccCar2 Enemy2 4");
		Assert.True (Shown ("RccControls"));
		// Four rams leave 1 − 4 × 0.2 = 0.2.
		Assert.Equal (0.2f, Fill ("DamageBar2"), 3);
		game.Run ("hit RccCar2 Enemy2");
		// The fifth ram empties the bar and freezes both bodies, so later hits are skipped by
		// Command.
		Assert.True (GameObject.Find ("Enemy2").GetComponent<Rigidbody> ().isKinematic && GameObject.Find ("RccCar2").GetComponent<Rigidbody> ().isKinematic);
		Assert.True (Shown ("RevolvingCamera") && !Shown ("RccCamera") && !Shown ("RccControls"));
		Assert.DoesNotContain ("LevelComplete", game.Run ("hit RccCar2 Enemy2", "wait 3.9"));
		Assert.Contains ("sound LevelComplete", game.Run ("wait 0.2"));

		game = Level (5);
		Assert.True (Shown ("RccTruck5") && !Shown ("Truck5"));
		game.Run ("press Ok", "hit RccTruck5 Enemy5");
		// On level 5, one ram takes 0.1.
		Assert.Equal (0.9f, Fill ("DamageBar5"), 3);
	}

	[Fact]
	public void CrushedZombiesCountOnceAndTheLastCompletesTheLevel () {
		var game = Level (3);
		// The zombie deactivates on its next Update, so it counts once and can no longer be found.
		game.Run ("press Ok", "hit RccCar3 Zombie3_1", "wait 0.1");
		Assert.Equal ("1/8", Text ("NoOfZombiesText"));
		Assert.Contains ("no active object Zombie3_1", game.Run ("hit RccCar3 Zombie3_1"));
		// Seven more make 8 of 8, and completion follows about 4 seconds later.
		game.Run (Enumerable.Range (2, 7).Select (i => "hit RccCar3 Zombie3_" + i).Append ("wait 0.05").ToArray ());
		Assert.True (Shown ("RevolvingCamera"));
		Assert.DoesNotContain ("LevelComplete", game.Run ("wait 3.9"));
		Assert.Contains ("sound LevelComplete", game.Run ("wait 0.2"));

		game = Level (6);
		game.Run ("press Ok", "hit RccCar6 Zombie6_12", "wait 0.1");
		Assert.Equal ("1/12", Text ("NoOfZombiesText"));
	}

	[Fact]
	public void WaterPutsOutFiresOneByOneAndFiveCompleteTheLevel () {
		var game = Level (4);
		// The first spray does nothing, since the water is not yet playing. Holding the button for
		// 1 second drains about 0.06 of the tank.
		game.Run ("press Ok", "spray WaterParticle Fire4_1", "press WaterButton", "wait 1");
		Assert.Equal (0.94f, Fill ("WaterBarInner"), 2);
		// After 18 sprays the fire still burns; the 19th puts it out.
		game.Run ("spray WaterParticle Fire4_1 18");
		Assert.True (Shown ("Fire4_1"));
		game.Run ("spray WaterParticle Fire4_1", "wait 0.1");
		Assert.Equal ("1/5", Text ("NoofFiresText"));
		// 19 sprays for each of the other four fires.
		var output = game.Run (Enumerable.Range (2, 4).Select (i => "spray WaterParticle Fire4_" + i + " 19").Append ("wait 4.1").ToArray ());
		Assert.Contains ("sound LevelComplete", output);
	}

	[Fact]
	public void AnEmptyTankFailsTheLevelOnce () {
		var game = Level (4);
		// 20 seconds of holding empties the tank. Pressing again does not fail the level twice.
		var output = game.Run ("press Ok", "press WaterButton", "wait 20", "release WaterButton", "press WaterButton", "wait 1");
		Assert.Equal (1, Count (output, "sound LevelFail"));
		Assert.True (Shown ("LevelFailImage"));
		Assert.False (GameObject.Find ("WaterParticle").GetComponent<ParticleSystem> ().isPlaying);
	}

	[Fact]
	public void TimersCountDownAndFailTheLevelOnceAtTheEnd () {
		var game = Level (3);
		game.Run ("press Ok");
		// Level 3's timer reads 01 : 59 just after Ok and 00 : 00 after 117.9 seconds more.
		Assert.Equal ("01 : 59", Text ("TimerText"));
		var output = game.Run ("wait 117.9");
		Assert.Equal ("00 : 00", Text ("TimerText"));
		output += game.Run ("wait 0.2");
		Assert.Contains ("sound LevelFail", output);
		Assert.Equal (1, Count (output + game.Run ("wait 5"), "sound LevelFail"));

		foreach (int level in new [] { 6, 7 }) {
			Level (level).Run ("press Ok");
			// Levels 6 and 7 start at 02 : 30.
			Assert.Equal ("02 : 30", Text ("TimerText"));
		}
	}

	[Fact]
	public void RespawnMovesTheCarToTheLastCheckpoint () {
		var game = Level (2);
		var car = GameObject.Find ("RccCar2").transform;
		// With no checkpoint reached, respawn calls StuckCarReset and the car stays at the origin.
		Assert.Contains ("RccCar2 reset", game.Run ("press Ok", "press RespawnButton"));
		Assert.Equal (default (Vector3), car.position);
		game.Run ("enter RccCar2 Checkpoint2", "press RespawnButton");
		Assert.Equal (GameObject.Find ("Checkpoint2").transform.position, car.position);
		Assert.NotEqual (default (Vector3), car.position);
	}

	[Fact]
	public void FireButtonPlaysBulletsWhileHeld () {
		var game = Level (1);
		var bullets = GameObject.Find ("BulletParticle").GetComponent<ParticleSystem> ();
		// Bullets play only while the fire button is held.
		game.Run ("press Ok", "press FireButton");
		Assert.True (bullets.isPlaying);
		game.Run ("release FireButton");
		Assert.False (bullets.isPlaying);
	}
}
