/*
 * Checks the saved score list. It keeps the ten best entries, stores the newest entry first, and
 * the New_ScoreList scene fills its rows one at a time.
 */
using UnityEngine;
using Xunit;

public class ScoreTests : GameTest {
	[Fact]
	public void ScoreListShowsTheBestTenOneByOne() {
		// Twelve entries scoring 0 to 110, plus one of 1000, leave ten: 1000, then 110 down to 30.
		for (int i = 0; i < 12; i++) {
			DataPre.setScoreList("rider" + i + "," + i * 10);
		}
		DataPre.setScoreList("ABCDEFGHIJKLMNOPQ,1000");
		Assert.Equal(10, DataPre.getScoreList().Split('|').Length);
		run("scene New_ScoreList", "wait 0.15");
		// The 17-character name is cut to 11 characters followed by "...".
		Assert.Equal("ABCDEFGHIJK...", text("Name1"));
		Assert.Equal("1000", text("Score1"));
		Assert.Equal("", text("Name2"));
		run("wait 1.5");
		Assert.Equal("rider11", text("Name2"));
		Assert.Equal("110", text("Score2"));
		Assert.Equal("30", text("Score10"));
		run("press escape");
		Assert.Equal("New_MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void AnUnreadableScoreCountsAsZero() {
		DataPre.setScoreList("bad,abc");
		DataPre.setScoreList("good,5");
		Assert.Equal("good,5|bad,abc", DataPre.getScoreList());
		ScoreListItemBody body = new ScoreListItemBody();
		// An empty score part reads as 0.
		body.setBodyValue("x,");
		Assert.Equal(0, body.getBodyScore());
	}
}
