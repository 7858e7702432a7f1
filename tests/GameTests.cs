/*
 * Drives Game.Run with text commands and checks the state line it returns, along with what the
 * engine prints and what PlayerPrefs holds. The constructor wipes PlayerPrefs and captures console
 * output, so printed holds only one test's output. Load finds a seed that gives the roll a test
 * needs before building the scene, and Play returns only the last command's state. Tests that need
 * saved values set them before calling Load, because Start reads them in Load's first frame.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

// The engine's state is static: the tests stay in one class.
public class GameTests {
	const string page = "https://play.google.com/store/apps/details?id=com.example.pocketdino";
	StringWriter printed = new();

	string Play (params string[] commands) {
		string state = "";
		// Each command's state replaces the last one; with no commands the result is empty.
		foreach (var c in commands) state = Game.Run(c);
		return state;
	}

	public GameTests () {
		// xUnit builds a new instance for each test, so this runs before each one. Without it,
		// counts and timers saved by earlier tests would carry over.
		PlayerPrefs.DeleteAll();
		Console.SetOut(printed);
	}

	// A new scene, seeded so that RateAndExit rolls a 1, or not.
	static void Load (int roll = 2, params string[] cameras) {
		int seed = 0;
		// Tries seeds 1, 2, 3 and so on until the first Range(1, 5) draw, which gives 1 to 4,
		// equals 1 exactly when roll is 1.
		do UnityEngine.Random.InitState(++seed); while (UnityEngine.Random.Range(1, 5) == 1 != (roll == 1));
		// Reseeds so that the next Range(1, 5) draw repeats the one just checked.
		UnityEngine.Random.InitState(seed);
		Game.Load(cameras);
	}

	[Fact]
	public void OnlyALongHighSwipeThrows () {
		Load();
		// Neither a 0.1 s swipe nor a swipe up to y 150 is expected to throw or spend a ball.
		Assert.Contains("balls 5 caught 0 ball ready", Play("touch 100 300 0.1", "touch 100 150 0.3"));
		Assert.Contains("balls 4 caught 0 ball flying (1, 6, 25)", Play("touch 100 300 0.3"));
		Assert.Equal(4, PlayerPrefs.GetInt("PocketBall"));
		// After a miss returns the ball, a short swipe is expected not to throw. A swipe to (0,0),
		// which has no Moved phase, is expected not to throw either.
		Assert.Contains("balls 4 caught 0 ball ready", Play("hit camera", "touch 100 300 0.1", "touch 0 0 0.5"));
	}

	[Fact]
	public void JumpLaunchesWithoutSpendingABall () {
		Load();
		Assert.Contains("balls 5 caught 0 ball flying", Play("jump"));
	}

	[Fact]
	public void MissReturnsTheBallUntilNoneIsLeft () {
		Load();
		Assert.Contains("balls 4 caught 0 ball ready more False", Play("touch 100 300 0.3", "hit camera"));
		PlayerPrefs.SetInt("PocketBall", 1);
		// PocketBall is set before Load so that Start reads it.
		Load();
		Assert.Contains("balls 0 caught 0 ball hidden more True", Play("touch 100 300 0.3", "hit camera"));
	}

	[Fact]
	public void CatchPlaysTheEffectThenCountsTheDinosaur () {
		Load();
		// "wait 2.4" is 120 frames. The catch effect is expected to still be playing then, and the
		// next 0.1 s is expected to end it.
		Assert.Contains("ball held more False exit False rate False inAnim True", Play("touch 100 300 0.3", "hit enemy", "wait 2.4"));
		Assert.Equal("sound Ball\n", printed.ToString());
		Assert.Contains(GameObject.all, g => g.name == "Boom(Clone)");
		Assert.Contains("caught 1 ball ready more False exit False rate False inAnim False", Play("wait 0.1"));
		Assert.DoesNotContain(GameObject.all, g => g.name == "Boom(Clone)");
	}

	[Fact]
	public void EscapeShowsTheRatePromptOnARollOfOne () {
		Load();
		Assert.Contains("exit True rate False", Play("escape"));
		Load(roll: 1);
		Assert.Contains("exit False rate True", Play("escape"));
	}

	[Fact]
	public void RateNoShowsTheExitPanelAndRateYesEndsThePrompt () {
		Load(roll: 1);
		Assert.Contains("exit True rate False", Play("escape", "rate no"));
		Assert.Contains("exit True rate False", Play("escape", "rate yes"));
		// Each escape is expected to play the MenuEggs sound; "rate yes" opens the store page.
		Assert.EndsWith($"sound MenuEggs\nsound MenuEggs\nopen {page}\n", printed.ToString());
		Load(roll: 1);
		Assert.Contains("exit True rate False", Play("escape"));
	}

	[Fact]
	public void ExitNoSavesTheEggsTimeAndExitYesQuits () {
		Load();
		Assert.Contains("exit False", Play("escape", "wait 1", "exit no"));
		// About one second of frames elapses from the 600 s start, so the saved time is expected
		// just under 600.
		Assert.InRange(PlayerPrefs.GetFloat("TimeLeft"), 598, 599.5f);
		Play("exit yes");
		Assert.InRange(float.Parse(PlayerPrefs.GetString("TimeInGame")), 1, 2);
		Assert.Equal("sound MenuEggs\nsound MenuEggs\nquit\n", printed.ToString());
	}

	[Fact]
	public void ShareSendsTheTextFromTheCurrentActivity () {
		Load();
		Play("share");
		var intent = "android.content.Intent";
		Assert.Equal($"{intent}.setAction({intent}.ACTION_SEND)\n{intent}.setType(text/plain)\n{intent}.putExtra({intent}.EXTRA_SUBJECT, Pocket Dinosaurs Go!)\n" +
			$"{intent}.putExtra({intent}.EXTRA_TEXT, Be the best dinosaur hunter and show your collection! {page})\n" +
			$"com.unity3d.player.UnityPlayer.currentActivity.startActivity({intent})\n", printed.ToString());
	}

	[Fact]
	public void CameraIsTheLastRearOneOrTheDefault () {
		// The expected camera is rear2, the last device without the "front:" prefix.
		Load(2, "front:selfie", "rear1", "front:wide", "rear2");
		Assert.EndsWith("camera \"rear2\" 1080x1920 24fps playing", Play("wait 0"));
		Load();
		// With no devices, the camera name is expected to be empty.
		Assert.EndsWith("camera \"\" 1080x1920 24fps playing", Play("wait 0"));
	}
}
