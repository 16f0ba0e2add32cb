using UnityEngine;
using Xunit;

public class ChoseMotoTests : GameTest {
	[Fact]
	public void BrowsingSelectsTheCentredBikeASecondLater() {
		run("scene New_ChoseMoto", "click Grid onNextScrollPanel");
		Assert.Equal(-400, find("ScrollView").transform.position.x);
		Assert.Equal("btn_play1", playButton());
		run("wait 1.1");
		Assert.Equal("btn_money1", playButton());
		run("click Grid onPreviousScrollPanel", "wait 1.1");
		Assert.Equal("btn_play1", playButton());
		DataPre.setPlaySelectMoto(1);
		run("scene New_ChoseMoto", "wait 1.6");
		Assert.Equal(-400, find("ScrollView").transform.position.x);
		Assert.Equal("btn_money1", playButton());
	}

	[Fact]
	public void PlayRidesAnUnlockedBikeAndAsksToBuyALockedOne() {
		run("scene New_ChoseMoto", "click Grid onNextScrollPanel", "wait 1.1", "click Grid onPlayGame");
		Assert.Equal("New_ChoseMoto", Application.loadedLevelName);
		Assert.Contains("buy 0", output.ToString());
		Assert.Contains("Buy Fail.. sku -> 0", output.ToString());
		Assert.False(DataPre.getUnlock("1"));
		Assert.Equal("btn_money1", playButton());
		DataPre.setUnLock("1");
		run("click Grid onPlayGame");
		Assert.Contains("AD_ADMOB_B_SHOW 0", output.ToString());
		Assert.Equal(1, DataPre.getCurrentSelectMoto());
		Assert.Equal("New_PlayMain", Application.loadedLevelName);
		Assert.Equal("Moto_2(Clone)", GameObject.FindGameObjectWithTag("Player").name);
	}

	[Fact]
	public void PaidPurchaseUnlocksTheBike() {
		run("scene New_ChoseMoto", "click Grid onNextScrollPanel", "wait 1.1");
		find("Grid").SendMessage("getBuyResult", "{\"resultCode\":\"1\",\"sku\":\"0\"}", SendMessageOptions.RequireReceiver);
		Assert.True(DataPre.getUnlock("1"));
		Assert.Equal("btn_play1", playButton());
		run("wait 0.1");
		Assert.Equal("SELECT & PLAY", text("Label_2"));
	}

	[Fact]
	public void LabelsShowPriceOrScoreAndStartPlaying() {
		run("scene New_ChoseMoto");
		Assert.Equal("SELECT & PLAY", text("Label_1"));
		Assert.Contains("4.99", text("Label_2"));
		find("Label_2").GetComponent<MotoChoseUpdateButtonText>().currentPayMode = MotoChoseUpdateButtonText.PayMode.PayScore;
		find("Label_2").SendMessage("Start");
		Assert.Equal("SCORE 20000", text("Label_2"));
		DataPre.setScoreValue(20000);
		find("Label_2").SendMessage("Start");
		Assert.Equal("SELECT & PLAY", text("Label_2"));
		run("click Label_2 OnSelectAndStart");
		Assert.Equal("New_PlayMain", Application.loadedLevelName);
	}

	[Fact]
	public void GridFollowsCellSizeAndEscapeGoesBack() {
		run("scene New_ChoseMoto");
		find("CellSize").transform.localScale = new Vector3(500, 200, 1);
		run("wait 0.1");
		Assert.Equal(500, find("Grid").GetComponent<UIGrid>().cellWidth);
		Assert.Equal(200, find("Grid").GetComponent<UIGrid>().cellHeight);
		Assert.Equal(500, find("MotoItem_2").transform.localPosition.x);
		run("press escape", "release escape");
		Assert.Equal("New_MainMenu", Application.loadedLevelName);
	}
}
