/*
 * Drives the host through text commands and checks the live scene. Play builds a fresh world and
 * runs its commands from level 0, Game does the same after the splash has passed and play has been
 * clicked, and Run adds commands to the current world without a restart. Each of them points
 * Console at a new StringWriter, so the returned text holds all that Debug.Log and the host
 * printed during those commands. Find, Text and At read through GameObject.Find, so they see only
 * active objects: Find gives null for inactive or destroyed ones, while Text and At then throw.
 * PlayerPrefs, Time.time and the Awake singletons go back to their start only when Host.Start
 * rebuilds the world.
 */
using System;
using System.IO;
using System.Linq;
using GooglePlayGames;
using UnityEngine;
using Xunit;

// Each test plays the host's scenes through its commands, from a fresh world; the engine is static, so
// the tests of this one class run one at a time.
public class GameTests {
	/// <summary>
	/// Four hits destroy the player, and the last wait lets the game-over panel appear, which the
	/// tests show happens between 1.9 and 2.1 seconds after death.
	/// </summary>
	static readonly string[] death = { "hit head", "hit chest", "hit arms", "hit legs", "wait 2.1" };
	/// <summary>
	/// The tap starts the pipes, and 2.2 seconds pass the 2-second spawnTime, so one spike clone is
	/// active; entering and leaving it scores one.
	/// </summary>
	static readonly string[] score = { "tap", "wait 2.2", "enter spike(Clone)", "exit spike(Clone)" };

	static string Play(params string[] commands) {
		var output = new StringWriter();
		Console.SetOut(output);
		Host.Start();
		foreach (string command in commands) {
			Host.Run(command);
		}
		return output.ToString();
	}
	/// <summary>
	/// The 2.6-second wait, 130 frames, covers the splash's 2.5 seconds before play is clicked in
	/// the menu.
	/// </summary>
	static string Game(params string[] commands) => Play(new[] { "wait 2.6", "click play" }.Concat(commands).ToArray());
	static string Run(string command) {
		var output = new StringWriter();
		Console.SetOut(output);
		Host.Run(command);
		return output.ToString();
	}
	static GameObject Find(string name) => GameObject.Find(name);
	static string Text(string name) => Find(name).GetComponent<UILabel>().text;
	static Vector3 At(string name) => Find(name).transform.position;

	[Fact]
	public void SplashLoadsTheMenuAfterTwoAndAHalfSeconds() {
		Play("wait 2.4");
		Assert.Equal(0, Application.loadedLevel);
		// After 120 frames the splash is still up, and 10 more pass its 2.5 seconds; the
		// persistent object survives that load.
		Run("wait 0.2");
		Assert.Equal(1, Application.loadedLevel);
		Assert.NotNull(Find("persistent"));
	}

	[Fact]
	public void PlayLoadsTheGame() {
		Game();
		Assert.Equal("optimizedMainGame", Application.loadedLevelName);
	}

	[Fact]
	public void SettingsButtonSwitchesAndSaveReturns() {
		Play("wait 2.6", "click settings");
		Assert.Equal("settings", Application.loadedLevelName);
		Run("click settings");
		Assert.Equal("menu", Application.loadedLevelName);
		Run("click settings");
		Run("click save");
		Assert.Equal("menu", Application.loadedLevelName);
	}

	[Fact]
	public void EscapeInTheGameGoesToTheMenu() {
		Game("key Escape");
		Assert.Equal("menu", Application.loadedLevelName);
	}

	[Fact]
	public void SlidersRoundSaveRestoreAndBoostTheFlight() {
		// The labels round to two places: 0.449 shows 0.45 and 0.123 shows 0.12.
		Play("wait 2.6", "click settings", "slide gravity 0.449", "slide topSpeed 0.123");
		Assert.Equal("0.45", Text("gravityLabel"));
		Assert.Equal("0.12", Text("topSpeedLabel"));
		Run("click save");
		Run("click settings");
		Assert.Equal("0.45", Text("gravityLabel"));
		Assert.Equal("0.12", Text("topSpeedLabel"));
		Run("click save");
		Assert.Equal(0.45f, PlayerPrefs.GetFloat("gravityBoost"));
		Assert.Equal(0.12f, PlayerPrefs.GetFloat("maxJetBoost"));
		Run("click play");
		Run("tap");
		// This lift is two frames after the tap. With gravity 20 × 1.45 = 29 and jet 6 × 1.12 =
		// 6.72, the rise is 6.14 × 0.02 + 5.56 × 0.02 ≈ 0.234.
		float lift = At("player").y;
		Run("wait 1");
		float fall = At("player").y;
		// Game restarts the world, and Engine.Start clears PlayerPrefs, so the defaults apply: 5.6
		// × 0.02 + 5.2 × 0.02 ≈ 0.216, below the boosted lift, and the weaker gravity leaves the
		// player higher a second later.
		Game("tap");
		Assert.True(lift > At("player").y);
		Run("wait 1");
		Assert.True(fall < At("player").y);
	}

	[Fact]
	public void TapLiftsThePlayerStartsThePipesAndMovesEnemies() {
		Game("wait 1");
		Vector3 start = At("player"), enemy = At("enemy");
		Assert.Null(Find("spike(Clone)"));
		Run("tap");
		Assert.True(At("player").y > start.y);
		Assert.NotEqual(enemy.y, At("enemy").y);
		enemy = At("enemy");
		Run("wait 2.2");
		Assert.Equal(enemy.y, At("enemy").y);
		Assert.True(At("spike(Clone)").x < 12);
	}

	[Fact]
	public void PooledSpikesAndRoofsComeInAtTheRightEdgeAndScroll() {
		Game("tap");
		// Each wait 0.02 is one frame, up to 200 of them. The loop stops on the frame the spike
		// appears, when its scripts have not started yet, so it still sits exactly at spawnX 12.
		for (int i = 0; i < 200 && Find("spike(Clone)") == null; i++) {
			Run("wait 0.02");
		}
		Assert.Equal(12, At("spike(Clone)").x);
		Assert.InRange(At("spike(Clone)").y, Intermediary.intermediary.minY, Intermediary.intermediary.maxY);
		Assert.Equal(new Vector3(12, 6), At("roof(Clone)"));
		Run("wait 0.5");
		Assert.True(At("spike(Clone)").x < 12);
		Assert.True(At("roof(Clone)").x < 12);
	}

	[Fact]
	public void EnteringAGateSpeedsUpAndCountsDownLeavingItScores() {
		Game("tap", "wait 2.2", "enter spike(Clone)");
		Assert.True(sceneControls.controls.pipeSpeed < -0.06f);
		Assert.Equal("9", Text("countdown"));
		Run("exit spike(Clone)");
		Assert.Equal("1", Text("score"));
		Assert.True(Find("spike(Clone)").GetComponent<AudioSource>().isPlaying);
		Assert.Equal(1, PlayerPrefs.GetInt("highscore"));
	}

	[Fact]
	public void SpeedLimitStepsOnlyAtHundreds() {
		Game("tap", "wait 2.2", "enter spike(Clone)");
		Assert.Equal(-0.075f, sceneControls.controls.pipeSpeedLimit);
		// Setting scoreCount directly lets the next entry see 100 and then 150 without playing
		// that many gates.
		player.playerer.scoreCount = 100;
		Run("enter spike(Clone)");
		Assert.Equal(-0.08, sceneControls.controls.pipeSpeedLimit, 4);
		player.playerer.scoreCount = 150;
		Run("enter spike(Clone)");
		Assert.Equal(-0.08, sceneControls.controls.pipeSpeedLimit, 4);
	}

	[Fact]
	public void MenuShowsTheSavedHighscore() {
		// Run keeps the world, so the highscore saved during play is still in PlayerPrefs when
		// Escape goes back to the menu.
		Game(score.Append("key Escape").ToArray());
		Assert.Equal("Highscore : 1", Text("highscore"));
	}

	[Fact]
	public void FourHitsKillThePlayerAndTheGameEnds() {
		Game("tap", "hit head");
		Assert.Null(Find("head"));
		Assert.NotNull(Find("burst(Clone)"));
		Assert.NotNull(Find("player"));
		Run("hit chest");
		Run("hit arms");
		Run("hit legs");
		Assert.Null(Find("player"));
		Assert.NotNull(Find("explosion(Clone)"));
		Run("wait 1.9");
		Assert.Null(Find("gameOverPanel"));
		Run("wait 0.2");
		Assert.NotNull(Find("gameOverPanel"));
		Assert.Null(Find("playPanel"));
		Assert.Equal(0f, sceneControls.controls.pipeSpeed);
		Assert.True(Persistent.persistent.admob.shown);
	}

	[Fact]
	public void GameOverShowsTheScore() {
		Game(score.Concat(death).ToArray());
		Assert.Equal("Score : 1", Text("finalScore"));
	}

	[Fact]
	public void RetryHidesTheBannerEmptiesThePoolsAndReloads() {
		Game(death);
		// The old pooler is held because the reload replaces the singleton; its lists must be
		// empty afterwards while the new pool starts with 7 spikes.
		objectPooler old = objectPooler.pooler;
		Run("click retry");
		Assert.Empty(old.pooledSpikes);
		Assert.Empty(old.pooledRoofs);
		Assert.False(Persistent.persistent.admob.shown);
		Assert.NotNull(Find("player"));
		Assert.Equal(7, objectPooler.pooler.pooledSpikes.Count);
	}

	[Fact]
	public void BubbleShieldComesWithBCountsHitsAndGoesAfterSevenSeconds() {
		Game("key B");
		GameObject bubble = Find("bubble(Clone)");
		Assert.Equal(At("player").y - 2, bubble.transform.position.y);
		Assert.True(Find("player").GetComponent<AudioSource>().isPlaying);
		SpriteRenderer inside = Find("inside").GetComponent<SpriteRenderer>();
		var colors = new[] { Color.green, Color.blue, Color.red, Color.black };
		foreach (Color color in colors) {
			Run("hit bubble(Clone)");
			Assert.Equal(color, inside.color);
		}
		Run("wait 1");
		Assert.Null(Find("inside"));
		Run("key B");
		// Engine.scene also holds inactive objects, unlike Find, so this proves a second B adds no
		// second bubble while one exists.
		Assert.Single(Engine.scene, g => g.name == "bubble(Clone)");
		// One second plus six makes the seven seconds after which the bubble is gone and B can
		// make a new one.
		Run("wait 6");
		Assert.Null(Find("bubble(Clone)"));
		Run("key B");
		Assert.NotNull(Find("bubble(Clone)"));
	}

	[Fact]
	public void ExplosionRemovesItselfAndLeavesItsSmoke() {
		Game("tap", "hit head", "hit chest", "hit arms", "hit legs", "wait 0.9");
		Assert.NotNull(Find("explosion(Clone)"));
		Run("wait 0.1");
		// The explosion is gone after one second, and its smoke stays in the scene because the
		// explosion detaches its children.
		Assert.Null(Find("explosion(Clone)"));
		Assert.Null(Find("burst(Clone)"));
		Assert.NotNull(Find("smoke"));
	}

	[Fact]
	public void MuteFlipsTheSoundsAndTheSprite() {
		Play("wait 2.6", "click mute");
		Assert.True(Find("music").GetComponent<AudioSource>().mute);
		Assert.Equal("music_off-512", Find("muteSprite").GetComponent<UISprite>().spriteName);
		Run("click mute");
		Assert.False(Find("music").GetComponent<AudioSource>().mute);
		Assert.Equal("music_on-512", Find("muteSprite").GetComponent<UISprite>().spriteName);
		Run("click play");
		Run("click mute");
		Assert.True(Find("explosionSound").GetComponent<AudioSource>().mute);
		Assert.Equal("music_off-512", Find("muteSprite").GetComponent<UISprite>().spriteName);
	}

	[Fact]
	public void GuideButtonFlipsShowGuides() {
		Game("click guides");
		Assert.True(sceneControls.controls.showGuides);
		Run("click guides");
		Assert.False(sceneControls.controls.showGuides);
	}

	[Fact]
	public void RateOpensTheStoreListing() {
		Assert.Contains("OpenURL market://details?id=", Play("wait 2.6", "click rate"));
	}

	[Fact]
	public void MenuLeaderboardSignsInAndOpens() {
		Assert.Contains("leaderboard YOUR_LEADERBOARD_ID", Play("wait 2.6", "signin yes", "click leaderboard"));
		Assert.Null(Find("loading"));
	}

	[Fact]
	public void GameOverLeaderboardReportsTheBestWhenSignedIn() {
		Play(new[] { "wait 2.6", "signin yes", "click leaderboard", "click play" }.Concat(score).Concat(death).ToArray());
		Assert.Equal(Color.green, Find("back").GetComponent<UISprite>().color);
		Assert.Contains("leaderboard YOUR_LEADERBOARD_ID, best 1", Run("click leaderboard"));
	}

	[Fact]
	public void WorldScrollsCloudsDriftAndEnemiesTurn() {
		Game("tap", "wait 3");
		Assert.True(Find("background").GetComponent<Renderer>().material.mainTextureOffset.x < 0);
		// Clone names depend on which cloud prefab was spawned, so the scene is searched rather
		// than using Find.
		GameObject cloud = Engine.scene.First(g => g.name.StartsWith("cloud") && g.name.EndsWith("(Clone)"));
		Assert.InRange(cloud.transform.position.y, -2, 7);
		float x = cloud.transform.position.x;
		Run("wait 1");
		// Over 50 frames a cloud moves pipeSpeed / 1.5 each frame, checked to 3 decimal places.
		Assert.Equal(50 * sceneControls.controls.pipeSpeed / 1.5f, cloud.transform.position.x - x, 3);
		Assert.True(At("rock").x < 15);
		Assert.True(At("sideEnemy").x < 16);
		Assert.NotEqual(0, Find("spinner").transform.rotation.eulerAngles.z);
		Assert.Equal(-90, Find("shooter").transform.rotation.eulerAngles.y, 3);
		Assert.NotNull(Find("clouds"));
		foreach (string command in death) {
			Run(command);
		}
		Assert.Null(Find("clouds"));
	}

	[Fact]
	public void PoolHandsBackInactiveGrowsAndOtherwiseGivesNull() {
		Game();
		objectPooler pool = objectPooler.pooler;
		Assert.False(pool.GetPooledObject().activeInHierarchy);
		pool.pooledSpikes.ForEach(s => s.SetActive(true));
		pool.pooledRoofs.ForEach(s => s.SetActive(true));
		Assert.True(pool.GetPooledObject().activeInHierarchy);
		pool.GetPooledRoofs();
		// Each request with every object active grows a pool by one: 7 spikes become 8, and the
		// roofs become 3.
		Assert.Equal(8, pool.pooledSpikes.Count);
		Assert.Equal(3, pool.pooledRoofs.Count);
		pool.willGrow = false;
		Assert.Null(pool.GetPooledObject());
		Assert.Null(pool.GetPooledRoofs());
	}

	[Fact]
	public void EnemyFactorsFollowTheirTags() {
		Game();
		// Instantiate copies the enemy at its position (14, 3) and awakens the copy at once; the
		// tags are changed afterwards.
		var blue = (GameObject)UnityEngine.Object.Instantiate(Find("enemy"));
		blue.tag = "badBlues";
		var other = (GameObject)UnityEngine.Object.Instantiate(Find("enemy"));
		other.tag = "untagged";
		var side = (GameObject)UnityEngine.Object.Instantiate(Find("sideEnemy"));
		side.tag = "untagged";
		sceneControls.controls.direction = 1f;
		float red = At("enemy").y, sideX = side.transform.position.x;
		Run("tap");
		// One tap frame moves each enemy by a base step of -0.06 / 2.1 times a factor that the tag
		// picks: 1.4 for badReds, 1 for badBlues and 0.5 for the rest, while an untagged side
		// enemy stays put.
		float step = -0.06f / 2.1f;
		Assert.Equal(step * 1.4f, At("enemy").y - red, 4);
		Assert.Equal(step, blue.transform.position.y - 3, 4);
		Assert.Equal(step * 0.5f, other.transform.position.y - 3, 4);
		Assert.Equal(sideX, side.transform.position.x);
	}

	[Fact]
	public void PipesAndEnemiesTurnTheSharedDirectionAtTheEdges() {
		Game("tap");
		sceneControls controls = sceneControls.controls;
		float direction = controls.direction;
		GameObject spike = objectPooler.pooler.GetPooledObject();
		// A spike above maxY turns the shared direction, and one below minY turns it back; an
		// enemy at y 8 or -1 does the same on a tap frame.
		spike.transform.position = new Vector3(5, Intermediary.intermediary.maxY + 1);
		spike.SetActive(true);
		Run("wait 0.02");
		Assert.Equal(-direction, controls.direction);
		spike.transform.position = new Vector3(5, Intermediary.intermediary.minY - 1);
		Run("wait 0.02");
		Assert.Equal(direction, controls.direction);
		spike.SetActive(false);
		Find("enemy").transform.position = new Vector3(5, 8);
		Run("tap");
		Assert.Equal(-direction, controls.direction);
		Find("enemy").transform.position = new Vector3(5, -1);
		Run("tap");
		Assert.Equal(direction, controls.direction);
	}

	[Fact]
	public void ScorerHoldsAtTheLimitAndNeverScoresAfterDeath() {
		Game("tap", "wait 2.2");
		sceneControls controls = sceneControls.controls;
		controls.pipeSpeed = controls.pipeSpeedLimit;
		Run("enter spike(Clone)");
		Assert.Equal(controls.pipeSpeedLimit, controls.pipeSpeed);
		Assert.Equal("10", Text("countdown"));
		// Setting dead directly shows that leaving a gate after death adds nothing to the score.
		player.playerer.dead = true;
		Run("exit spike(Clone)");
		Assert.Equal(0, player.playerer.scoreCount);
	}

	[Fact]
	public void RefusedSignInClosesTheLoadingScreenAndOpensNothing() {
		Assert.DoesNotContain("leaderboard", Play("wait 2.6", "signin no", "click leaderboard"));
		Assert.Null(Find("loading"));
		Assert.False(Social.localUser.authenticated);
	}

	[Fact]
	public void GameOverLeaderboardSignsInFirstWhenSignedOut() {
		Game(score.Concat(death).ToArray());
		Assert.Equal(Color.white, Find("back").GetComponent<UISprite>().color);
		// Signing out makes the first game-over click ask for sign-in and close the loading screen
		// with nothing opened; after yes, the board opens with a best of 0, since the earlier
		// score was never reported.
		Run("signin no");
		Assert.DoesNotContain("leaderboard", Run("click leaderboard"));
		Assert.Null(Find("loading"));
		Run("signin yes");
		Assert.Contains("leaderboard YOUR_LEADERBOARD_ID, best 0", Run("click leaderboard"));
	}
}
