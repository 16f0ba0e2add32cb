using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// What the game keeps between rides, in PlayerPrefs: the chosen bike, the unlocked bikes, the
/// first ride, the scores and the score list.
/// </summary>
public class DataPre {

	public static bool sound = true;

	//保存的分数最多条数
	private static int maxScoreList = 10;

	public static int getCurrentSelectMoto() {
		return PlayerPrefs.GetInt("currentSelectMoto");
	}

	public static void setPlaySelectMoto(int index) {
		PlayerPrefs.SetInt("currentSelectMoto", index);
	}

	public static void setUnLock(string id) {
		PlayerPrefs.SetInt("unLock_" + id, 1);
	}

	public static bool getUnlock(string id) {
		return PlayerPrefs.GetInt("unLock_" + id) == 1;
	}

	//第一次玩游戏
	public static bool getFirstPlay() {
		bool firstPlay = PlayerPrefs.GetInt("firstPlay") == 0;
		PlayerPrefs.SetInt("firstPlay", 1);
		return firstPlay;
	}

	public static void setScoreValue(int score) {
		PlayerPrefs.SetInt("currentScore", score);
		if (score > getHeightScoreValue()) {
			PlayerPrefs.SetInt("heightScore", score);
		}
	}

	public static int getCurrentScoreValue() {
		return PlayerPrefs.GetInt("currentScore");
	}

	public static int getHeightScoreValue() {
		return PlayerPrefs.GetInt("heightScore");
	}

	public static void setScoreList(string value) {
		List<ScoreListItemBody> items = new List<ScoreListItemBody>();
		string scoreList = getScoreList();
		string[] values = (scoreList.Equals(string.Empty) ? value : scoreList + "|" + value).Split('|');
		foreach (string item in values) {
			ScoreListItemBody body = new ScoreListItemBody();
			body.setBodyValue(item);
			items.Add(body);
		}
		items.Sort(new ScoreListSort());
		List<string> kept = new List<string>();
		for (int i = 0; i < items.Count && i < maxScoreList; i++) {
			kept.Add(items[i].getString());
		}
		PlayerPrefs.SetString("scoreList", string.Join("|", kept.ToArray()));
	}

	public static string getScoreList() {
		return PlayerPrefs.GetString("scoreList");
	}
}
