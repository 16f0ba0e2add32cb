using UnityEngine;
using Xunit;

public class MenuTests : GameTest {
	[Fact]
	public void StartAndChoseMotoOpenTheBikeChoice() {
		run("scene New_MainMenu", "click Menu onStartGame");
		Assert.Equal("New_ChoseMoto", Application.loadedLevelName);
		run("scene New_MainMenu", "click Menu onChoseMoto");
		Assert.Equal("New_ChoseMoto", Application.loadedLevelName);
	}

	[Fact]
	public void SoundSwitchesTheIconAndSilencesTheRide() {
		run("scene New_MainMenu", "click Menu onSetSound");
		Assert.False(DataPre.sound);
		Assert.Equal("btn_sound2", find("SoundButton").GetComponent<UIButton>().normalSprite);
		run("scene New_PlayMain", "press touch", "wait 0.5");
		Assert.Equal("", playing());
		run("scene New_MainMenu", "click Menu onSetSound");
		Assert.True(DataPre.sound);
		Assert.Equal("btn_sound1", find("SoundButton").GetComponent<UIButton>().normalSprite);
	}

	[Fact]
	public void AboutOpensTheAboutPage() {
		run("scene New_MainMenu", "click Menu onAbout");
		Assert.Equal("New_About_info", Application.loadedLevelName);
	}

	[Fact]
	public void BridgeButtonsSendTheirEventsAndEscapeQuits() {
		run("scene New_MainMenu", "click Menu onScore", "click Menu onToRate", "click Menu onMore", "click Menu onBack");
		Assert.Contains("GOOGLE_LEADERBIADRD 0", output.ToString());
		Assert.Contains("GOOGLE_RATE 0", output.ToString());
		Assert.Contains("GOOGLE_MORE 0", output.ToString());
		Assert.Contains("AD_MYAD_E 0", output.ToString());
		Assert.False(Engine.quit);
		run("press escape");
		Assert.Equal(2, output.ToString().Split("AD_MYAD_E").Length - 1);
		Assert.True(Engine.quit);
	}

	[Fact]
	public void TitleSlidesAndRateIconPulses() {
		run("scene New_MainMenu", "wait 1.1");
		Vector3 title = find("Title").transform.localPosition;
		Assert.Equal(0, title.x, 3);
		Assert.Equal(100, title.y, 3);
		Transform rate = find("RateButton").transform;
		float last = rate.localScale.x;
		bool fell = false, rose = false;
		for (int i = 0; i < 240; i++) {
			Engine.Frame();
			fell |= rate.localScale.x < last;
			rose |= rate.localScale.x > last;
			last = rate.localScale.x;
		}
		Assert.True(fell && rose);
		Assert.InRange(last, 0.99f, 1.02f);
	}
}
