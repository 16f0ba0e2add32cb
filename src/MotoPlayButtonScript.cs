/*
 * Handles the play-scene buttons and overlays. Escape and the pause button switch
 * MotoPlay.currentPlayState between Playing and Pausing, and each frame updatePauseLayer shows the
 * pause, game-over or first-play layer that matches the state. Other buttons load scenes or send
 * BelnonixUtil ad, leaderboard and rating events. A rewarded video result comes back as JSON to
 * getBelnonixCallBack, which revives the player or falls back to try-again.
 */
using UnityEngine;
using LitJson;

public class MotoPlayButtonScript : MonoBehaviour 
{
	public GameObject gamePlayer;
	public GameObject pauseLayer;
	public GameObject gamePverLayer;
	public GameObject firstLayer;
	public UILabel heightScore;
	public UILabel currentScore;
	private string UserName = "USER NAME";
	
	// Use this for initialization
	void Start () 
	{
		// Replaces any inspector value with the object tagged Player; null if no such object
		// exists.
		gamePlayer = GameObject.FindGameObjectWithTag("Player");
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(Input.GetKeyDown(KeyCode.Escape)) {
			// Only Playing and Pausing toggle, so Escape does nothing during death or the
			// first-play prompt.
			if(MotoPlay.currentPlayState == MotoPlay.PlayState.Playing) {
				MotoPlay.currentPlayState = MotoPlay.PlayState.Pausing;
			} else if(MotoPlay.currentPlayState == MotoPlay.PlayState.Pausing) {
				MotoPlay.currentPlayState = MotoPlay.PlayState.Playing;
			}
		}
		updatePauseLayer();
	}
	public void onPause() 
	{
		// Pausing is refused while dying, dead or already paused; FirstPlay can still be paused.
		if(MotoPlay.currentPlayState != MotoPlay.PlayState.Deathing 
		   && MotoPlay.currentPlayState != MotoPlay.PlayState.Death
		   && MotoPlay.currentPlayState != MotoPlay.PlayState.Pausing)
			MotoPlay.currentPlayState = MotoPlay.PlayState.Pausing;
	}
	public void onContinue() 
	{
		// Sets Playing unconditionally, so callers must only offer it where resuming is valid.
		MotoPlay.currentPlayState = MotoPlay.PlayState.Playing;
	}
	public void onRestart()
	{
		Application.LoadLevel(SceneName.LOADING);
	}
	public void onMenu () 
	{
		Application.LoadLevel(SceneName.MAIN_MENU);
	}

	public void onTryAgain(){
		// The score is stored under the fixed name USER NAME.
		saveScoreToScoreList();
		Application.LoadLevel(SceneName.CHOSE_MOTO);
	}
	
	public void onExit() {
		saveScoreToScoreList();
		onMenu();
	}
	
	public void onRank() {
		BelnonixUtil._interface.addAdEvent(BelnonixUtil.AdEvent.GOOGLE_LEADERBIADRD, "0");
		// Submits the saved high score as a decimal string.
		BelnonixUtil._interface.addAdEvent(BelnonixUtil.AdEvent.GOOGLE_SUBMIT_LEADERBIADRD, "" + DataPre.getHeightScoreValue());
	}
	public void onMoreGame() {
		BelnonixUtil._interface.addAdEvent(BelnonixUtil.AdEvent.GOOGLE_MORE, "0");
	}
	
	public void onRateGame() {
		BelnonixUtil._interface.addAdEvent(BelnonixUtil.AdEvent.GOOGLE_RATE, "0");
	}

	public void onGameOverContinue() {
		BelnonixUtil._interface.addAdEvent(BelnonixUtil.AdEvent.AD_VIDEO, "0");
	}


	public void getBelnonixCallBack(string callValue)
	{
		JsonData jd = JsonMapper.ToObject(callValue);
		string anction = jd["actionName"].ToString();
		// Other action names are ignored.
		if(anction == "showVideo")
		{
			string code = jd["resultCode"].ToString();
			// Code "1" revives the player: the death animation resets, the score loop restarts and
			// the state ends as Pausing, so play resumes from the pause layer; if no player object
			// was found, the state stays Playing.
			if(code == "1"){
				MotoPlay.currentPlayState = MotoPlay.PlayState.Playing;
				if(gamePlayer) {
					MotoDeathAnim mda = gamePlayer.GetComponentInChildren<MotoDeathAnim>();
					mda.initIndex();
					// RequireReceiver makes Unity log an error if no component on this object has
					// startUpdateScore; the HUD's score loop stopped on Death and needs
					// restarting.
					this.gameObject.SendMessage("startUpdateScore",SendMessageOptions.RequireReceiver);
					MotoPlay.currentPlayState = MotoPlay.PlayState.Pausing;
				}
			}else{
				onTryAgain();
			}
		}
	}

	private void onSetUserName(){}
	
	private void saveScoreToScoreList(){
		DataPre.setScoreList(UserName + "," + DataPre.getCurrentScoreValue().ToString());
	}
	
	private void updatePauseLayer() {
		if(MotoPlay.currentPlayState == MotoPlay.PlayState.Pausing) {
			// Checking activeSelf makes the interstitial request fire once per opening rather than
			// every frame.
			if( pauseLayer != null && !pauseLayer.activeSelf) {
				pauseLayer.SetActive(true);

				BelnonixUtil._interface.addAdEvent(BelnonixUtil.AdEvent.AD_ADMOB_I, "0");
			}
			if( gamePverLayer != null && gamePverLayer.activeSelf) {
				gamePverLayer.SetActive(false);
			}
			if( firstLayer != null && firstLayer.activeSelf) {
				firstLayer.SetActive(false);
			}
		} else if(MotoPlay.currentPlayState == MotoPlay.PlayState.Death ) {
			if( pauseLayer != null && pauseLayer.activeSelf) {
				pauseLayer.SetActive(false);
			}
			if( gamePverLayer != null && gamePverLayer.activeSelf == false) {
				gamePverLayer.SetActive(true);
				// The current score is submitted once each time the game-over layer opens.
				BelnonixUtil._interface.addAdEvent(BelnonixUtil.AdEvent.GOOGLE_SUBMIT_LEADERBIADRD, "" + DataPre.getCurrentScoreValue());
			}
			if( firstLayer != null && firstLayer.activeSelf) {
				firstLayer.SetActive(false);
			}
			// These labels refresh every frame while dead; currentScore and heightScore must be
			// assigned or this fails.
			currentScore.text = DataPre.getCurrentScoreValue().ToString();
			heightScore.text = DataPre.getHeightScoreValue().ToString();
		} else if(MotoPlay.currentPlayState == MotoPlay.PlayState.FirstPlay) {
			if( firstLayer != null && firstLayer.activeSelf == false) {
				firstLayer.SetActive(true);
			}
			if( pauseLayer != null && pauseLayer.activeSelf) {
				pauseLayer.SetActive(false);
			}
			if( gamePverLayer != null && gamePverLayer.activeSelf) {
				gamePverLayer.SetActive(false);
			}
		} else {
			if( gamePverLayer != null && gamePverLayer.activeSelf) {
				gamePverLayer.SetActive(false);
			}
			if( firstLayer != null && firstLayer.activeSelf) {
				firstLayer.SetActive(false);
			}
			if( pauseLayer != null && pauseLayer.activeSelf) {
				pauseLayer.SetActive(false);
			}
		}
	}
}
