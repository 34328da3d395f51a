// Plays the example's level on the engine stand-in. The tests share the engine's statics, so they
// stay in one class, which xunit runs one test at a time.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameTests
{
	/// <summary>
	/// Load writes this private static of StartMenu to choose whether a load counts as the first
	/// one, which is the one that shows the menu.
	/// </summary>
	static readonly FieldInfo sawOnce = typeof (StartMenu).GetField ("sawOnce", BindingFlags.NonPublic | BindingFlags.Static);
	/// <summary>
	/// The controller outlives every level load and every test, so tests count banners against the
	/// number already there.
	/// </summary>
	static readonly AndroidAdMobController ads = SA_Singleton<AndroidAdMobController>.instance;

	// Each test starts on a new level, past its menu.
	public GameTests ()
	{
		// Time scale and mute are statics that survive Engine.Load, so each test resets them
		// before loading a new level.
		Time.timeScale = 1;
		Buttons.isMuted = false;
		Load (firstTime: false);
	}

	static void Load (bool firstTime)
	{
		sawOnce.SetValue (null, !firstTime);
		Engine.levelLoader = Level.Layout;
		Engine.Load ();
		Engine.Frame ();
	}

	static GameObject Find (string name) => Level.objects[name];

	static Vector3 Position (string name) => Find (name).transform.position;

	static bool Dead => Find ("Dragon").GetComponent<DragonMovement> ().dead;

	static string[] Triggers => Find ("Dragon").GetComponent<Animator> ().triggers.ToArray ();

	static string[] Played (string name) => Find (name).GetComponent<AudioSource> ().played.Select (c => c.name).ToArray ();

	/// <summary>
	/// Delivers the collision straight to the Dragon without running a frame.
	/// </summary>
	static void Hit (string name) => Find ("Dragon").SendMessage ("OnCollisionEnter2D", new Collision2D (Find (name)));

	static void Touch (string a, string b) => Engine.Touch (Find (a), Find (b));

	/// <summary>
	/// Runs one frame with a tap. onButton marks the tap as over a UI button.
	/// </summary>
	static void Tap (bool onButton = false)
	{
		Input.tap = true;
		Input.tapOnUI = onButton;
		Engine.Frame ();
	}

	static void Wait (int frames)
	{
		for (int i = 0; i < frames; i++)
			Engine.Frame ();
	}

	/// <summary>
	/// Swaps the console writer so the text logged during action can be checked.
	/// </summary>
	static string Output (Action action)
	{
		var console = Console.Out;
		var output = new StringWriter ();
		Console.SetOut (output);
		action ();
		Console.SetOut (console);
		return output.ToString ();
	}

	[Fact]
	public void FirstLoadShowsMenuFrozenWithABanner_LaterLoadsDoNot ()
	{
		// Counted before loading, because banners from earlier tests stay in the list.
		int banners = ads.banners.Count;
		Load (firstTime: true);
		Assert.True (Find ("StartMenu").activeSelf);
		Assert.Equal (0, Time.timeScale);
		Assert.Equal (GoogleAds.MY_BANNERS_AD_UNIT_ID, ads.adUnitId);
		var banner = Assert.Single (ads.banners.Skip (banners));
		Assert.Equal ((TextAnchor.UpperCenter, GADBannerSize.BANNER), (banner.anchor, banner.size));
		Tap ();
		Assert.Equal (1, Time.timeScale);
		Assert.False (Find ("StartMenu").activeSelf);
		Engine.Load ();
		Engine.Frame ();
		Assert.False (Find ("StartMenu").activeSelf);
		Assert.Equal (1, Time.timeScale);
		Assert.Equal (banners + 1, ads.banners.Count);
	}

	[Fact]
	public void TapFlapsAtTheNextPhysicsStep_AndEachStepPushesRight ()
	{
		// Ten points are scored before flapping.
		for (int i = 0; i < 10; i++)
			Score.AddPoint ();
		var body = Find ("Dragon").GetComponent<Rigidbody2D> ();
		var before = body.velocity;
		Tap ();
		Assert.Empty (Triggers);
		Engine.Frame ();
		Assert.Equal (new[] { "DoFlap" }, Triggers);
		Assert.Equal (new[] { "jump" }, Played ("Dragon"));
		// The tap frame's Update records the tap, and the next frame's FixedUpdate flaps. By then
		// two physics steps have run: +100 × 0.02 = 2 from the flap, minus 2 × 9.81 × 0.02 =
		// 0.3924 of gravity.
		Assert.Equal (before.y + 100 * 0.02f - 2 * 9.81f * 0.02f, body.velocity.y, 4);
		// Expects two FixedUpdates, each pushing 1.03 × 0.02 to the right.
		Assert.Equal (before.x + 2 * 1.03f * 0.02f, body.velocity.x, 4);
	}

	[Fact]
	public void NoFlapOnAButton_NothingMovesWhileFrozen ()
	{
		Tap (onButton: true);
		Engine.Frame ();
		// With time scale 0, Frame skips FixedUpdate and physics, so neither the tap nor gravity
		// can move the Dragon.
		Time.timeScale = 0;
		var position = Position ("Dragon");
		Tap ();
		Engine.Frame ();
		Assert.Empty (Triggers);
		Assert.Equal (position, Position ("Dragon"));
	}

	[Fact]
	public void MutedGameMakesNoSound ()
	{
		Buttons.isMuted = true;
		Tap ();
		Engine.Frame ();
		Touch ("Dragon", "Diamond1");
		Touch ("FrontLooper", "Fireball");
		Hit ("Obstacle1");
		Assert.Equal (new[] { "DoFlap", "Death" }, Triggers);
		Assert.Empty (Played ("Dragon").Concat (Played ("Diamond1")).Concat (Played ("Fireball")));
	}

	[Fact]
	public void ObstacleKills_ThenATapAfterThreeSecondsReloads ()
	{
		var dragon = Find ("Dragon");
		Hit ("Diamond1");
		Assert.False (Dead);
		Hit ("Obstacle1");
		Assert.True (Dead);
		Assert.Equal (new[] { "collision" }, Played ("Dragon"));
		float pushed = dragon.GetComponent<Rigidbody2D> ().velocity.x;
		Tap ();
		// The first tap is frame 1, the wait covers frames 2 to 142, and the next tap lands at
		// frame 143, about 2.86 s, which must not reload. The tap after ten more frames, at frame
		// 154 (about 3.08 s), must reload.
		Wait (141);
		Tap ();
		Assert.Equal (new[] { "Death" }, Triggers);
		// Once dead, the Dragon gets no further rightward push.
		Assert.Equal (pushed, dragon.GetComponent<Rigidbody2D> ().velocity.x);
		Wait (10);
		Tap ();
		Assert.NotSame (dragon, Find ("Dragon"));
		Assert.False (Dead);
	}

	[Fact]
	public void FireballExplodesAndPinsTheDragon ()
	{
		Hit ("Fireball");
		Assert.True (Dead);
		Assert.Equal (new[] { "Explode" }, Triggers);
		Assert.Equal (new[] { "fireball hit" }, Played ("Dragon"));
		Assert.False (Find ("Fireball").GetComponent<Renderer> ().enabled);
		Assert.True (Find ("Dragon").GetComponent<Rigidbody2D> ().isKinematic);
	}

	[Fact]
	public void GatesScore_NotOnceDead_HighScoreSavedOnTeardown ()
	{
		// One more than the stored high score, since PlayerPrefs keep what earlier tests saved.
		// That many gate touches beat it, the hit on Obstacle2 kills, and the later touch must add
		// nothing.
		int best = PlayerPrefs.GetInt ("highScore", 0) + 1;
		for (int i = 0; i < best; i++)
			Touch ("Dragon", "Obstacle1");
		Hit ("Obstacle2");
		Touch ("Dragon", "Obstacle3");
		Engine.Frame ();
		Assert.Equal ($"Score: {best}\nHigh Score: {best}", Find ("Score").GetComponent<Text> ().text);
		// The high score must already be saved after teardown, before the new level's first frame.
		Engine.Load ();
		Assert.Equal (best, PlayerPrefs.GetInt ("highScore", 0));
		Engine.Frame ();
		Assert.Equal ($"Score: 0\nHigh Score: {best}", Find ("Score").GetComponent<Text> ().text);
	}

	[Fact]
	public void GemGivesAPointAndJumpsAhead_NotOnceDead ()
	{
		Assert.InRange (Position ("Diamond1").y, 0.25f, 1.8f);
		// Moved to y 9 so that a y back in range proves the gem was placed anew. The expected x of
		// 17 is 5 + 12.
		Find ("Diamond1").transform.position = new Vector3 (5, 9, 0);
		Touch ("Dragon", "Diamond1");
		Assert.Equal (1, Score.GetScore ());
		Assert.Equal (new[] { "collect" }, Played ("Diamond1"));
		Assert.Equal (17, Position ("Diamond1").x);
		Assert.InRange (Position ("Diamond1").y, 0.25f, 1.8f);
		Hit ("Obstacle1");
		Touch ("Dragon", "Diamond1");
		Assert.Equal (1, Score.GetScore ());
		Assert.Equal (17, Position ("Diamond1").x);
	}

	[Fact]
	public void LooperMovesPanelsObstaclesAndGemsAhead ()
	{
		Assert.InRange (Position ("Obstacle6").y, 0.12f, 1f);
		// Panels jump 7.68 = 3 × 2.56 and obstacles and gems jump 12 = 6 × 2. A nonzero min marks
		// objects whose height is re-rolled, so they are first lifted to 9.
		foreach (var (name, jump, min, max) in new[] { ("Background1", 7.68f, 0f, 0f), ("Ground2", 7.68f, -1f, -1f), ("Obstacle1", 12f, 0.12f, 1f), ("Diamond1", 12f, 0.25f, 1.8f) }) {
			float x = Position (name).x;
			if (min > 0)
				Find (name).transform.position = new Vector3 (x, 9, 0);
			Touch ("Looper", name);
			Assert.Equal (x + jump, Position (name).x, 4);
			Assert.InRange (Position (name).y, min, max);
		}
	}

	[Fact]
	public void FireballComesInAtTheFrontAndResetsAtTheBack_NotOnceDead ()
	{
		Assert.Contains ("Triggered: Fireball", Output (() => Touch ("FrontLooper", "Fireball")));
		Assert.InRange (Position ("Fireball").y, 0.25f, 1.8f);
		Assert.Equal (new[] { "fireball show" }, Played ("Fireball"));
		Engine.Frame ();
		// One frame moves the fireball 0.01 to the left.
		Assert.Equal (49.99f, Position ("Fireball").x, 4);
		Touch ("BackLooper", "Fireball");
		Engine.Frame ();
		// The first back touch with a frame expects 65 and the second touch 80. After the Dragon
		// dies, a back touch leaves it at 80.
		Assert.Equal (65, Position ("Fireball").x);
		Touch ("BackLooper", "Fireball");
		Assert.Equal (80, Position ("Fireball").x);
		Touch ("FrontLooper", "Fireball");
		Hit ("Obstacle1");
		Engine.Frame ();
		Touch ("BackLooper", "Fireball");
		Assert.Equal (80, Position ("Fireball").x);
	}

	[Fact]
	public void CameraKeepsItsGapToThePlayer_OrLogsWithoutOne ()
	{
		var camera = Position ("Main Camera");
		float gap = camera.x - Position ("Dragon").x;
		Find ("Dragon").transform.position = new Vector3 (10, 5, 0);
		Engine.Frame ();
		Assert.Equal (new Vector3 (Position ("Dragon").x + gap, camera.y, camera.z), Position ("Main Camera"));
		// This level holds only a camera, so no object tagged Player exists. The next test's
		// constructor restores the real loader.
		Engine.levelLoader = () => new GameObject ("Main Camera").AddComponent<CameraFollowPlayer> ();
		Engine.Load ();
		Assert.Contains ("Couldn't find player!", Output (() => Engine.Frame ()));
	}

	[Fact]
	public void PauseShowsQuit_SoundToggles_QuitQuits ()
	{
		var buttons = Find ("Buttons").GetComponent<Buttons> ();
		Assert.False (Find ("Quit").activeSelf);
		buttons.TogglePause ();
		Assert.Equal ((0f, true), (Time.timeScale, Find ("Quit").activeSelf));
		buttons.TogglePause ();
		Assert.Equal ((1f, false), (Time.timeScale, Find ("Quit").activeSelf));
		buttons.ToggleSound ();
		Assert.True (Buttons.isMuted);
		buttons.ToggleSound ();
		Assert.False (Buttons.isMuted);
		buttons.QuitGame ();
		Assert.True (Application.quit);
	}

	[Fact]
	public void AdButtonsShowAndHideTheGamesBanner_AfterAReloadToo ()
	{
		// The first load creates the banner. The reloaded level's buttons must still drive that
		// same banner.
		Load (firstTime: true);
		var banner = ads.banners.Last ();
		Load (firstTime: false);
		var buttons = Find ("Buttons").GetComponent<GoogleAds> ();
		buttons.HideBanner ();
		Assert.False (banner.shown);
		buttons.ShowBanner ();
		Assert.True (banner.shown);
	}

	[Fact]
	public void KeyboardWalksBothWaysAndJumps ()
	{
		var body = Find ("Dragon").GetComponent<Rigidbody2D> ();
		// Kinematic, so the engine adds no gravity. The first frame of each pair turns the Dragon,
		// and the second is measured: 6 × 0.02 = 0.12 per frame, with eulerAngles.y at 180 when
		// walking left.
		body.isKinematic = true;
		foreach (var (axis, turn) in new[] { (-1f, 180f), (1f, 0f) }) {
			Input.horizontal = axis;
			Engine.Frame ();
			float x = Position ("Dragon").x;
			Input.horizontal = axis;
			Engine.Frame ();
			Assert.Equal (x + axis * 6 * 0.02f, Position ("Dragon").x, 4);
			Assert.Equal (turn, Find ("Dragon").transform.eulerAngles.y);
		}
		float up = body.velocity.y;
		Input.space = true;
		Engine.Frame ();
		// Space adds 200 × 0.02 = 4 to the upward velocity.
		Assert.Equal (up + 200 * 0.02f, body.velocity.y, 4);
	}
}
