/*
 * Plays the New_PlayMain scene through scripted commands (scene loads, touch and key presses,
 * tilts, hits, timed waits), then checks the static MotoPlay state, named scene objects, label
 * texts, the playing sound and the text sent to output. Each test loads the scene itself. State
 * set before that load, such as a replaced random source, a saved high score or
 * SceneName.currentPlayCount, shapes the run that follows. Together the tests walk a ride from the
 * first touch through speeding, steering, road and car spawning, sounds, crashing, pausing and the
 * game-over buttons.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RideTests : GameTest {
	// Always the highest roll, but for a piece of road, which must differ from the last.
	class Highest : System.Random {
		int flip;
		/// <summary>
		/// flip toggles before each subtraction, so calls alternate between max - 2 and max - 1;
		/// Next(1, 4) gives 2, then 3, then 2 again.
		/// </summary>
		public override int Next(int min, int max) { return max - 1 - (flip ^= 1); }
		public override double NextDouble() { return 0; }
	}

	[Fact]
	public void FirstRideWaitsForATouchOnce() {
		run("scene New_PlayMain", "wait 1");
		Assert.Equal("Moto_1(Clone)", GameObject.FindGameObjectWithTag("Player").name);
		Assert.Equal(MotoPlay.PlayState.FirstPlay, MotoPlay.currentPlayState);
		Assert.True(find("FirstLayer").activeSelf);
		run("press touch");
		Assert.Equal(MotoPlay.PlayState.Playing, MotoPlay.currentPlayState);
		// Reloading shows that the first-play step happens once: the second load starts directly
		// in Playing with FirstLayer hidden.
		run("release touch", "scene New_PlayMain");
		Assert.Equal(MotoPlay.PlayState.Playing, MotoPlay.currentPlayState);
		Assert.False(find("FirstLayer").activeSelf);
	}

	[Fact]
	public void TouchSpeedsUpScoresAndLevelsUp() {
		run("scene New_PlayMain", "press touch", "wait 3");
		Assert.Equal(100, MotoPlay.currentMoveSpeed);
		// Score is sampled only once speed has settled at 100, so the next second's gain is exact:
		// 60 * 3 = 180 points.
		int score = MotoPlay.score;
		run("wait 1");
		Assert.Equal(score + 60 * 3, MotoPlay.score);
		Assert.Equal(MotoPlay.score.ToString(), text("Score"));
		Assert.Equal("100", text("Speed"));
		Assert.Equal(1, find("SpeedBar").GetComponent<UIProgressBar>().value);
		// A speed hit must raise the level to 1 and the speed to 120.
		run("hit speed", "wait 3");
		Assert.Equal(120, MotoPlay.currentMoveSpeed);
		Assert.Equal("1", text("Level"));
		score = MotoPlay.score;
		// Over these three seconds the gain must be 181 * (1 + 1) = 362, and speed must end within
		// one of 70.
		run("release touch", "wait 3");
		Assert.Equal(score + 181 * (1 + 1), MotoPlay.score);
		Assert.InRange(MotoPlay.currentMoveSpeed, 70 - 1, 70 + 1);
	}

	[Fact]
	public void TiltSteersAndKeysLeanTheRider() {
		// One second at tilt 0.5 must move the player to x 15, checked to one decimal place, and
		// turn the motor.
		run("scene New_PlayMain", "press touch", "release touch", "tilt 0.5", "wait 1");
		Assert.Equal(15, GameObject.FindGameObjectWithTag("Player").transform.position.x, 1);
		Assert.NotEqual(0, find("motor").transform.rotation.z);
		Animation rider = find("people").GetComponent<Animation>();
		// Short waits let the rider's Animation clip switch: a gives left, d gives right, and no
		// key gives middle.
		run("press a", "wait 0.1");
		Assert.Equal("left", rider.clip);
		run("release a", "press d", "wait 0.1");
		Assert.Equal("right", rider.clip);
		run("release d", "wait 0.1");
		Assert.Equal("middle", rider.clip);
	}

	[Fact]
	public void EachRoadPieceLaysTheNextWithoutAGap() {
		run("scene New_PlayMain", "press touch", "wait 5");
		// Sorting descending makes z[0] the piece ahead of the origin and z[1] the piece at or
		// behind it; a spacing of exactly 100, to two decimals, means the pieces meet with no gap
		// or overlap.
		float[] z = new string[] { "Road_1", "Road_2", "Road_3" }.Select(n => find(n).transform.position.z).OrderByDescending(p => p).ToArray();
		Assert.True(z[0] > 0);
		Assert.True(z[1] <= 0);
		Assert.Equal(100, z[0] - z[1], 2);
	}

	[Fact]
	public void CarsComeAfterFourSecondsAtMostFiveABurst() {
		// Highest is installed before the scene loads, so every roll is fixed and the burst size
		// and spawn z repeat on each run.
		UnityEngine.Random.random = new Highest();
		run("scene New_PlayMain", "press touch");
		for (int i = 0; i < 10; i++) {
			run("hit speed");
		}
		// No car may exist at 3.8 s, but by 5.7 s exactly five must stand at z 70, which is the
		// burst the highest rolls produce.
		run("wait 3.8");
		Assert.Empty(tagged("Car"));
		run("wait 1.9");
		Assert.Equal(5, tagged("Car").Length);
		Assert.All(tagged("Car"), car => Assert.Equal(70, car.transform.position.z));
	}

	[Fact]
	public void SoundsFollowTheState() {
		run("scene New_PlayMain");
		Assert.Equal("OtherSound", playing());
		run("press touch", "wait 0.1");
		Assert.Equal("SpeedSound", playing());
		run("release touch", "wait 0.1");
		Assert.Equal("MoveSound", playing());
		run("hit Car", "wait 0.1");
		Assert.Equal("DeathSound", playing());
	}

	[Fact]
	public void CrashSavesTheScoreAndShowsGameOver() {
		// The stored best is one the run cannot reach, so the crash must save the run's score as
		// current but leave 99999 as the best.
		DataPre.setScoreValue(99999);
		run("scene New_PlayMain", "press touch", "wait 1", "hit Car");
		int score = MotoPlay.score;
		// The crash must write a vibration request and an interstitial ad request to output.
		Assert.Contains("vibrates", output.ToString());
		Assert.Contains("AD_ADMOB_I 0", output.ToString());
		Assert.False(find("shadow").GetComponent<Renderer>().enabled);
		Assert.Equal(score, DataPre.getCurrentScoreValue());
		Assert.Equal(99999, DataPre.getHeightScoreValue());
		// Half a second after the crash, the rider must be thrown more than 5 ahead of the bike,
		// and GameOverLayer must stay hidden until the next wait.
		run("wait 0.5");
		Assert.True(find("people").transform.position.z > find("moto").transform.position.z + 5);
		Assert.False(find("GameOverLayer").activeSelf);
		run("wait 0.6");
		Assert.True(find("GameOverLayer").activeSelf);
		Assert.Equal(score.ToString(), text("CurrentScore"));
		Assert.Equal("99999", text("HeightScore"));
		Assert.Contains("GOOGLE_SUBMIT_LEADERBIADRD " + score, output.ToString());
		// With currentPlayCount set to 3, the next crash, here into a wall, must ask for the star
		// dialog.
		SceneName.currentPlayCount = 3;
		run("scene New_PlayMain", "press touch", "hit Wall");
		Assert.Contains("DIALOG_STAR 0", output.ToString());
	}

	[Fact]
	public void PauseStopsEverythingUntilContinued() {
		run("scene New_PlayMain", "press touch", "wait 1", "release touch", "press escape");
		Assert.Equal(MotoPlay.PlayState.Pausing, MotoPlay.currentPlayState);
		Assert.True(find("PauseLayer").activeSelf);
		Assert.Contains("AD_ADMOB_I 0", output.ToString());
		int score = MotoPlay.score;
		float road = find("Road_1").transform.position.z;
		// While paused, a full second must pass with no score gain and no road movement.
		run("wait 1");
		Assert.Equal(score, MotoPlay.score);
		Assert.Equal(road, find("Road_1").transform.position.z);
		// Escape is released first so that the second press is a new press, which resumes play.
		run("release escape", "press escape");
		Assert.Equal(MotoPlay.PlayState.Playing, MotoPlay.currentPlayState);
		Assert.False(find("PauseLayer").activeSelf);
		run("click UI onPause");
		Assert.Equal(MotoPlay.PlayState.Pausing, MotoPlay.currentPlayState);
		run("click UI onContinue");
		Assert.Equal(MotoPlay.PlayState.Playing, MotoPlay.currentPlayState);
		// Restart reloads New_PlayMain with a fresh score below the one taken before pausing.
		run("click UI onRestart");
		Assert.Equal("New_PlayMain", Application.loadedLevelName);
		Assert.True(MotoPlay.score < score);
		run("click UI onMenu");
		Assert.Equal("New_MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void AfterTheCrashScoresAreSavedAndTheBridgeAsked() {
		run("scene New_PlayMain", "press touch", "wait 1", "hit Car", "wait 1.1");
		run("click UI onRank", "click UI onMoreGame", "click UI onRateGame");
		Assert.Contains("GOOGLE_LEADERBIADRD 0", output.ToString());
		Assert.Contains("GOOGLE_MORE 0", output.ToString());
		Assert.Contains("GOOGLE_RATE 0", output.ToString());
		// Try again must save this run as a single USER NAME entry; a second crash followed by
		// exit adds another, giving two '|'-separated entries.
		run("click UI onTryAgain");
		Assert.Equal("New_ChoseMoto", Application.loadedLevelName);
		Assert.Equal("USER NAME," + DataPre.getCurrentScoreValue(), DataPre.getScoreList());
		run("scene New_PlayMain", "hit Car", "wait 1.1", "click UI onExit");
		Assert.Equal("New_MainMenu", Application.loadedLevelName);
		Assert.Equal(2, DataPre.getScoreList().Split('|').Length);
	}

	[Fact]
	public void TheVideoPutsRiderAndBikeBack() {
		run("scene New_PlayMain", "press touch", "wait 1", "hit Car", "wait 1.1", "release touch");
		// Before the video, the rider's local y + z must differ from 1, the sum at the rest
		// position (0, 1, 0).
		Assert.NotEqual(1, find("people").transform.localPosition.y + find("people").transform.localPosition.z);
		run("click UI onGameOverContinue");
		Assert.Contains("AD_VIDEO 0", output.ToString());
		Assert.Equal(MotoPlay.PlayState.Pausing, MotoPlay.currentPlayState);
		// Vectors are compared through ToString, so they only need to match at the rounding of
		// Vector3's default format.
		Assert.Equal(new Vector3(0, 1, 0).ToString(), find("people").transform.localPosition.ToString());
		// A rotation w of 1 means an identity rotation, so rider and bike are upright again.
		Assert.Equal(1, find("people").transform.rotation.w);
		Assert.Equal(Vector3.zero.ToString(), find("motor").transform.localPosition.ToString());
		Assert.Equal(1, find("moto").transform.rotation.w);
		Assert.True(find("PauseLayer").activeSelf);
		Assert.False(find("GameOverLayer").activeSelf);
		// Continuing and waiting must bring the Score label back in step with MotoPlay.score.
		run("click UI onContinue", "wait 0.5");
		Assert.Equal(MotoPlay.score.ToString(), text("Score"));
	}
}
