/*
 * Handles the menu button callbacks. Start game, motorcycle choice and about load scenes, while
 * leaving, rating, more games and the leaderboard send an event with argument "0" through
 * BelnonixUtil._interface. The Escape key takes the same path as the back button.
 */
using LitJson;
using UnityEngine;

/// <summary>
/// 菜单事件处理
/// </summary>
public class MenuAction : MonoBehaviour {
	//音乐图片显示
	public UIButton MusicIconSprite;
	// Use this for initialization
	void Start () {
		//更新图标颜色
		updateMusicIconColor();
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown(KeyCode.Escape)) {
			onBack();
		}
	}
	//开始
	public void onStartGame() {
		Application.LoadLevel(SceneName.CHOSE_MOTO);
	}
	
	//选择摩托车
	public void onChoseMoto() {
		Application.LoadLevel(SceneName.CHOSE_MOTO);
	}
	
	//离开游戏
	public void onBack() {
		BelnonixUtil._interface.addAdEvent(BelnonixUtil.AdEvent.AD_MYAD_E, "0");
	}
	
	//关于
	public void onAbout() {
		Application.LoadLevel(SceneName.ABOUT_INFO);
	}
	
	//积分墙
	public void onScore() {
		BelnonixUtil._interface.addAdEvent(BelnonixUtil.AdEvent.GOOGLE_LEADERBIADRD, "0");
	}

	//设置声音
	public void onSetSound() {
		// Flips the shared sound flag that MainCamera reads each frame, then swaps the icon sprite
		// to match.
		DataPre.sound = !DataPre.sound;
		updateMusicIconColor();
	}
	
	//给好评
	public void onToRate() {
		BelnonixUtil._interface.addAdEvent(BelnonixUtil.AdEvent.GOOGLE_RATE, "0");
	}
	
	//更多游戏
	public void onMore() {
		BelnonixUtil._interface.addAdEvent(BelnonixUtil.AdEvent.GOOGLE_MORE, "0");
	}
	
	//更新音乐图标背景色
	private void updateMusicIconColor() {
		// Without an assigned button the flag still changes, and only the icon update is skipped.
		if (MusicIconSprite != null) {
			if (DataPre.sound) {
				MusicIconSprite.normalSprite = "btn_sound1";
			} else {
				MusicIconSprite.normalSprite = "btn_sound2";
			}
		}
	}
	
}
