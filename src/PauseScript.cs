/*
 * Slides a pause panel in from the left when paused and back out when resumed. It keeps
 * MotoPlay.currentPlayState in step with the panel through Escape and through handlers for show,
 * hide, restart and menu.
 */
using UnityEngine;

public class PauseScript : MonoBehaviour {
	
	private Transform mTransform;
	
	private bool isShowPage = false;

	private float showMoveX = 0f;

	/// <summary>
	/// Off-screen X that the panel slides back to; showing stops at X 0.
	/// </summary>
	private float hideMoveX = -15f;
	
	// Use this for initialization
	void Start () {
		mTransform = this.gameObject.transform;
		isShowPage = false;
	}
	
	// Update is called once per frame
	void Update () {
		
		if(isShowPage) {
			if(mTransform.position.x < 0){
				// Moves 100 units per second to the right; an overshoot past 0 is snapped back on
				// the next frame.
				float speed = 100 * Time.deltaTime;
				mTransform.Translate(Vector3.right * speed,Space.World);
			}else{
				mTransform.position = new Vector3(0,mTransform.position.y,mTransform.position.z);
			}
		}else {
			// Hiding stops once X is at or below -15, possibly one step past it.
			if(mTransform.position.x > hideMoveX){
				float speed = -100 * Time.deltaTime;
				mTransform.Translate(Vector3.right * speed,Space.World);
			}
		}
		
		if(Input.GetKeyDown(KeyCode.Escape) ) {
			if(MotoPlay.currentPlayState == MotoPlay.PlayState.Playing) {
				isShowPage = true;
				MotoPlay.currentPlayState = MotoPlay.PlayState.Pausing;
			} else if(MotoPlay.currentPlayState == MotoPlay.PlayState.Pausing) {
				isShowPage = false;
				MotoPlay.currentPlayState = MotoPlay.PlayState.Playing;
			}
		}
	}
	void onDoShowPasePage() {
		// Shows only when hidden and not dying or dead, and requests an interstitial each time it
		// opens.
		if(isShowPage == false &&
		   !(MotoPlay.currentPlayState == MotoPlay.PlayState.Deathing || MotoPlay.currentPlayState == MotoPlay.PlayState.Death) ) {
			isShowPage = true;
			MotoPlay.currentPlayState = MotoPlay.PlayState.Pausing;

			BelnonixUtil._interface.addAdEvent(BelnonixUtil.AdEvent.AD_ADMOB_I,"0");
		}
	}
	void onDoHidePausePage() {
		MotoPlay.currentPlayState = MotoPlay.PlayState.Playing;
		isShowPage = false;
	}
	void onDoRestart() {

		Application.LoadLevel("Loading");
	}
	void onDoMenu() {
		Application.LoadLevel("MainMenu");
	}
}
