/*
 * Drives the game through text input lines passed to Program.Play, such as touch, click, tap x y,
 * drag, key, popup, wait seconds, pause and resume, and checks the results in scenes, game
 * objects, statics, PlayerPrefs and captured console text. Each test calls Start first, which
 * resets a static flag and starts the program for a platform and language. StartEasyGame and
 * ShootDown chain common input sequences. Tests wait for whole stretches of time and then compare
 * positions, label alphas and timer text against expected values.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The game played as the example plays it: its scenes, the stand-in frame loop and input lines.
// The engine and the game keep static state, so all tests stay in this one class and run in turn.
public class GameTests {

	/// <summary>
	/// xUnit builds a new instance for each test, so each test's captured output starts empty.
	/// </summary>
	readonly StringWriter output = new StringWriter();

	public GameTests() {
		// SetOut replaces the process-wide writer, so all Console text written during this test is
		// collected in output.
		Console.SetOut(output);
	}

	// A new run of the app, whose statics start as a new process would have them.
	static void Start(string platform = "Android", string language = "English") {
		// The flag is static and outlives each test, so it is cleared before Program.Start runs.
		Constants.isLevelSelectPopupShowing = false;
		Program.Start(platform, language);
	}

	static void Play(params string[] lines) {
		foreach (string line in lines) Program.Play(line);
	}

	static void StartEasyGame() {
		Start();
		// The tap on the screen centre is what starts stage one once the game scene is loaded.
		Play("touch Character", "click Easy", "tap 960 540");
	}

	// Aims at (-2, -30), straight below the shooter, where no path goes, and fires.
	static void ShootDown() {
		Vector3 camera = Camera.main.transform.position;
		// Maps a world point to a screen tap at 108 pixels per unit around the centre (960, 540),
		// relative to the camera. With the camera at (0, 10), x = 960 + (-2) * 108 = 744 and y =
		// 540 + (-40) * 108 = -3780. The wait then lets the shot fly.
		Play($"tap {960 + (-2 - camera.x) * 108} {540 + (-30 - camera.y) * 108}", "click Shot", "wait 0.2");
	}

	/// <summary>
	/// Each of these helpers reads live state on every access, so values change as frames run.
	/// </summary>
	static GameObject Enemy => EnemyTestScript.GetInstance();
	static string Timer => GameObject.Find("Timer").GetComponent<UILabel>().text;
	static string Scene => SceneManager.GetActiveScene().name;
	static Vector3 Position(string name) => GameObject.Find(name).transform.position;

	[Fact]
	public void MainMenuOpensWithTheBackgroundStretchedAndAds() {
		Constants.isMakeAppReview = true;
		Start();
		Play("wait 0.1");
		// 1.78 is a 16:9 width over height, compared to two decimal places.
		Assert.Equal(1.78, GameObject.Find("Background").transform.localScale.x, 2);
		Assert.Equal(1, GameObject.Find("Background").transform.localScale.y, 2);
		Assert.Null(GameObject.Find("LevelSelect"));
		// The flag is set before Start and is expected to be false afterwards, so startup clears
		// it.
		Assert.False(Constants.isMakeAppReview);
		Assert.True(Constants.isAndroid);
		Assert.Contains("shown at the Bottom", output.ToString());
		Assert.Matches(@"HandleInterstitialLoaded event received.\s+Interstitial \S+ shown", output.ToString());
	}

	[Fact]
	public void TouchingTheCharacterOpensTheLevelSelect() {
		Start();
		Play("touch Character");
		Assert.NotNull(GameObject.Find("Easy"));
	}

	[Fact]
	public void ChoosingALevelSavesItLoadsTheGameAndPicksItsPaths() {
		Start();
		// Set to "yes" first so that the later check shows that choosing a level writes "no".
		PlayerPrefs.SetString("finalClear", "yes");
		Play("touch Character", "click Hard");
		Assert.Equal("game_scene", Scene);
		Assert.Equal("hard", PlayerPrefs.GetString("level"));
		Assert.Equal("no", PlayerPrefs.GetString("finalClear"));
		Play("tap 960 540");
		// Hard gives five stages, against three for Easy, and the count is checked only after the
		// first tap.
		Assert.Equal(5, Constants.FINAL_STAGE);
	}

	[Fact]
	public void ExitClosesTheLevelSelectAndTheCharacterOpensItAgain() {
		Start();
		Play("touch Character", "click Exit");
		Assert.Null(GameObject.Find("Easy"));
		Play("touch Character");
		Assert.NotNull(GameObject.Find("Easy"));
	}

	[Fact]
	public void PrivacyPolicyOpensThePrivacyPage() {
		Start();
		Play("click PrivacyPolicy");
		Assert.Contains("Application.OpenURL: https://privacy.example/", output.ToString());
	}

	[Fact]
	public void BackKeyOnAndroidAsksForAReviewInTheSystemLanguage() {
		Start("Android", "Korean");
		Play("key Escape");
		Assert.Contains("[1: 기꺼이!]", output.ToString());
		Play("popup 1");
		Assert.Contains("Application.OpenURL: market://details?id=", output.ToString());
		// Choosing button 1 does not quit at once; quitting follows only after the app is paused
		// and resumed.
		Assert.False(Engine.quit);
		Play("pause", "resume");
		Assert.True(Engine.quit);

		Start("Android", "English");
		Play("key Escape");
		Assert.Contains("[1: I WILL!]", output.ToString());
		// Button 0 quits straight away.
		Play("popup 0");
		Assert.True(Engine.quit);
	}

	[Fact]
	public void NoReviewPopupOffAndroidOrInTheGame() {
		Start("IPhonePlayer");
		Play("key Escape");
		Start("Android");
		Play("touch Character", "click Easy", "key Escape");
		// Neither the iPhone start nor the back key inside the game scene logs the back-key
		// message.
		Assert.DoesNotContain("Back key is pressed!", output.ToString());
	}

	[Fact]
	public void TheFirstTapStartsStageOneWithItsTitleAndTheEnemyWalking() {
		StartEasyGame();
		UILabel title = GameObject.Find("StageString").GetComponent<UILabel>();
		Assert.Equal("Stage 1", title.text);
		Assert.Equal(3, Constants.FINAL_STAGE);
		Vector3 start = Constants.pathList[0];
		Play("wait 1");
		// The stage title fades from about 0.6 at one second, to 1 at 2.9 s, to about 0.5 at 3.75
		// s, and is gone by 4.65 s. Meanwhile the enemy moves about 5 units a second and the
		// camera stays about 10 units from it.
		Assert.InRange(title.alpha, 0.55f, 0.65f);
		Assert.InRange((Enemy.transform.position - start).magnitude, 4.9f, 5.1f);
		Assert.InRange((Camera.main.transform.position - Enemy.transform.position).magnitude, 10, 10.1f);
		Play("wait 1.9");
		Assert.Equal(1, title.alpha);
		Play("wait 0.85");
		Assert.InRange(title.alpha, 0.45f, 0.55f);
		Play("wait 0.9");
		Assert.Null(GameObject.Find("StageString"));
		Assert.False(Test_Stage_Camera.isStageStringExist);
	}

	[Fact]
	public void TheEnemyAtItsPathsEndStartsTheNextStageAndTheLastEndsTheRun() {
		StartEasyGame();
		GameObject first = Enemy;
		Play("wait 9.5");
		Assert.Equal(2, Constants.CURRENT_STAGE);
		// Unity's overloaded == reports a destroyed object as null, which Assert.Null would not
		// see.
		Assert.True(first == null);
		Assert.True(Enemy != null);
		// Twenty more seconds cover Easy's remaining two stages and return to the main scene.
		Play("wait 20");
		Assert.Equal("main_scene", Scene);
	}

	[Fact]
	public void ATapAimsAndTheShotButtonFiresOneShotThatTheCameraFollows() {
		StartEasyGame();
		Play("wait 5", "tap 960 540");
		Vector3 shooter = Position("Shooter"), target = Position("ShotTarget");
		Assert.Equal(Camera.main.transform.position.x, target.x, 3);
		Vector3 aim = (target - shooter).normalized;
		Assert.Equal(aim.x, UI_Shot_Target.shot_ratio_x, 4);
		Assert.Equal(aim.y, UI_Shot_Target.shot_ratio_y, 4);
		// Two clicks produce a single shot, so the second click fires nothing while the first shot
		// is out.
		Play("click Shot", "click Shot");
		Vector3 shot = Assert.Single(Engine.scene, go => go.name == "Shot(Clone)").transform.position;
		// The expected offset is the aim times 200/60; an aim of (0.6, 0.8) gives (2, 2.667).
		Assert.Equal(shooter.x + aim.x * 200 / 60, shot.x, 3);
		Assert.Equal(shooter.y + aim.y * 200 / 60, shot.y, 3);
		Assert.Equal(shot.y, Camera.main.transform.position.y, 3);
	}

	[Fact]
	public void AHitClearsTheStageOnceThenTheNextStartsAndTheHitEnemyGoes() {
		StartEasyGame();
		Play("wait 5", "tap 960 540", "click Shot");
		GameObject hit = Enemy;
		// Polls in 0.02 s steps, up to 1.2 s, until the hit registers.
		for (int frame = 0; frame < 60 && !EnemyTestScript.isCurrentStageCleared; frame++) Play("wait 0.02");
		Assert.Contains("Enemy(Clone) animator: isDead = True", output.ToString());
		Vector3 at = hit.transform.position;
		// For 0.45 s after the clear, the hit enemy holds still, the shot is gone and the timer
		// keeps running. By 0.55 s stage two has started with the timer at "0".
		Play("wait 0.45");
		Assert.Equal(at, hit.transform.position);
		Assert.Null(GameObject.Find("Shot(Clone)"));
		Assert.NotEqual("0", Timer);
		Play("wait 0.1");
		Assert.Equal(2, Constants.CURRENT_STAGE);
		Assert.NotSame(hit, Enemy);
		Assert.Equal("0", Timer);
		Play("wait 3.2");
		Assert.True(hit == null);
	}

	[Fact]
	public void AClearOnTheLastStageEndsTheRunAndASecondContactClearsNothingMore() {
		StartEasyGame();
		// Two NextStage clicks reach stage three, the last one on Easy.
		Play("click NextStage", "click NextStage");
		Collider shot = new GameObject("Shot").AddComponent<Collider>();
		Enemy.SendMessage("OnTriggerEnter", shot);
		Enemy.SendMessage("OnTriggerEnter", shot);
		// The stage is 4 and not 5, so the second trigger message with the same collider cleared
		// nothing more.
		Assert.Equal(4, Constants.CURRENT_STAGE);
		Play("wait 0.6");
		Assert.Equal("main_scene", Scene);
	}

	[Fact]
	public void AShotPastTheBoundsFreesShootingAndRestartsTheTimerOnceTheTitleIsGone() {
		StartEasyGame();
		// At 1.2 s the stage title is still showing, so a shot leaving the bounds frees the shot
		// flags but leaves the timer counting.
		Play("wait 1.2");
		ShootDown();
		Assert.False(UI_Shot.isShotButtonClicked);
		Assert.False(UI_Shot_Target.isAttacking);
		Assert.Equal("1", Timer);
		// At 5.2 s the title is gone, so the same miss restarts the timer at "0".
		Play("wait 4");
		ShootDown();
		Assert.Null(GameObject.Find("Shot(Clone)"));
		Assert.Equal("0", Timer);
	}

	[Fact]
	public void TheTimerCountsWholeSecondsStopsAndRestarts() {
		StartEasyGame();
		Play("wait 2.1");
		// The label shows whole seconds, so 2.1 s reads "2".
		Assert.Equal("2", Timer);
		UI_Timer_Text.Instance.finishTimerforNextStage();
		Play("wait 1");
		Assert.Equal("2", Timer);
		// A restart counts from zero, so 1.1 s later the label reads "1".
		UI_Timer_Text.Instance.reStartTimer();
		Play("wait 1.1");
		Assert.Equal("1", Timer);
	}

	[Fact]
	public void AMinimapPressMovesTheDraggerClampedAndPressesOutsideAreIgnored() {
		Start();
		Play("touch Character", "click Easy", "drag 1700 200");
		Assert.Equal(new Vector3(1700, 200, 0), Position("MapDragger"));
		Assert.Contains("x_ratio_for_mainmap : 0.357", output.ToString());
		// A press at the corner is clamped to (1883, 40); x is rounded because the float position
		// is not exact.
		Play("drag 1919 5");
		Vector3 clamped = Position("MapDragger");
		Assert.Equal((1883, 40), ((int)Math.Round(clamped.x), clamped.y));
		// A tap and a drag outside the minimap area leave the dragger where it was.
		Play("tap 100 100", "drag 1700 800");
		Assert.Equal(clamped, Position("MapDragger"));
	}

	[Fact]
	public void NextAndPreviousStageButtonsChangeTheStageOnly() {
		Start();
		Play("touch Character", "click Easy", "click NextStage");
		Assert.Equal(2, Constants.CURRENT_STAGE);
		Play("click PrevStage");
		Assert.Equal(1, Constants.CURRENT_STAGE);
		// No enemy exists yet, because the stage-one tap never happened.
		Assert.Null(GameObject.Find("Enemy(Clone)"));
	}

	[Fact]
	public void PausingTheEnemyStopsItAndPlayingResumesIt() {
		StartEasyGame();
		Play("wait 1");
		EnemyTestScript enemy = Enemy.GetComponent<EnemyTestScript>();
		enemy.pauseEnemyMoving();
		Vector3 at = enemy.transform.position;
		Play("wait 1");
		Assert.Equal(at, enemy.transform.position);
		enemy.playEnemyMovingAgain();
		Play("wait 1");
		Assert.NotEqual(at, enemy.transform.position);
	}

	[Fact]
	public void PathArraysAddAndShuffleAndTheParserGivesOneNodeWithOrWithoutItsResource() {
		Vector3[] a = { Vector3.zero }, b = { Vector3.up }, c = { Vector3.up, Vector3.zero };
		Path_Array paths = new Path_Array(), more = new Path_Array();
		paths.ARRAY.Add(a);
		more.ARRAY.AddRange(new[] { b, c });
		// add appends the other list's arrays after this list's own, in their existing order.
		paths.add(more);
		Assert.Equal(new[] { a, b, c }, paths.ARRAY);
		paths.shuffle();
		// Shuffling may reorder the arrays but keeps the same array instances.
		Assert.True(paths.ARRAY.ToHashSet().SetEquals(new[] { a, b, c }));

		// With or without a Resources/paths.xml holding only an empty paths element, getPath
		// yields one node at (1, 2).
		foreach (bool withResource in new[] { false, true }) {
			if (withResource) {
				Directory.CreateDirectory("Resources");
				File.WriteAllText("Resources/paths.xml", "<paths/>");
			}
			nodes node = (nodes)Assert.Single(Path_Parser.getPath());
			Assert.Equal((1f, 2f), (node.x, node.y));
		}
		// The directory is created relative to the working directory and is removed here.
		Directory.Delete("Resources", true);
		Assert.Contains("paths xml read ok", output.ToString());
	}
}
