/*
 * Drives the play HUD from MotoPlay's static values. A coroutine writes the score, level, speed
 * and speed bar each frame until the Death state. Update derives a speed level and a gauge angle
 * between 100 and -100 from where the speed sits between the current minimum and maximum.
 */
using UnityEngine;
using System.Collections;

public class MotoPlayDataSprite : MonoBehaviour {

	public UILabel mScore;
	public UILabel mLevel;
	public UILabel mSpeedNum;

	public UIProgressBar progressBar;

	private float currentRightAngle = 0;

	private int currentMouseSpeedLevel = 1;
	private int mouseMinSpeedLevel = 1;
	private int mouseMaxSpeedLevel = 6;

	private int leftAngle  = 100;

	private int rightAngle = -100;

	// Use this for initialization
	void Start () {
		 currentMouseSpeedLevel = mouseMinSpeedLevel;
		 
		 StartCoroutine (updateScore());

		 currentRightAngle = leftAngle;
	}
	
	// Update is called once per frame
	void Update () {
		if(MotoPlay.currentPlayState != MotoPlay.PlayState.Pausing) {
			float speedAboveMin = MotoPlay.currentMoveSpeed - MotoPlay.getMinSpeed();
			float speedRange = MotoPlay.getMaxSpeed() - MotoPlay.getMinSpeed();

			// E.g. at level 0 (60 to 100), a speed of 70 gives 25, which is level 2; values in the
			// gaps, such as 50, keep the previous level.
			float speedPercent = speedAboveMin / speedRange * 100;

			if( speedPercent< 20){
				currentMouseSpeedLevel = 1;
			}else if(speedPercent >= 20 && speedPercent < 30){
				currentMouseSpeedLevel = 2;
			}else if(speedPercent >= 40 && speedPercent < 50){
				currentMouseSpeedLevel = 3;
			}else if(speedPercent >= 60 && speedPercent < 70){
				currentMouseSpeedLevel = 4;
			}else if(speedPercent >= 75 && speedPercent < 85){
				currentMouseSpeedLevel = 5;
			}else if(speedPercent >= 98){
				currentMouseSpeedLevel = 6;
			}

			if(MotoPlay.currentMoveSpeed > MotoPlay.getMinSpeed()){
				// Above the minimum, the angle moves 1.8 per frame toward -100 while the button is
				// held and toward 100 when it is released; a step past either end is clamped on
				// the next frame.
				if(currentRightAngle >= rightAngle && currentRightAngle <= leftAngle)
				{
					if(Input.GetMouseButton(0)) {
						currentRightAngle = currentRightAngle - 1.8f;
					}
					if(!Input.GetMouseButton(0)) {
						currentRightAngle = currentRightAngle + 1.8f;
					}
				}else if(currentRightAngle < rightAngle)
				{
					currentRightAngle = rightAngle;
				}else if(currentRightAngle > leftAngle) {
					currentRightAngle = leftAngle;
				}
			}else {
				if(currentRightAngle < leftAngle) {
					if(MotoPlay.currentPlayState == MotoPlay.PlayState.Death
					   || MotoPlay.currentPlayState == MotoPlay.PlayState.Deathing) {
						// At or below the minimum, speedPercent is 0 or negative: at speed 30 on
						// level 0 it is -75, giving -100 + 150 = 50.
						currentRightAngle = rightAngle + (rightAngle - leftAngle) * speedPercent / 100;
					}
				}
			}

		}
	}

	public void startUpdateScore() {
		StartCoroutine (updateScore());
	}

	IEnumerator updateScore () {
		while(true) {

			mScore.text = MotoPlay.score.ToString();
			mLevel.text = MotoPlay.currentPlayLevel.ToString();
			mSpeedNum.text = ((int)MotoPlay.currentMoveSpeed).ToString();
			// E.g. a speed of 80 against a maximum of 100 fills the bar to 0.8.
			progressBar.value = MotoPlay.currentMoveSpeed / MotoPlay.getMaxSpeed();

			yield return 0;

			// The loop ends on the first frame it sees Death; startUpdateScore restarts it after a
			// revive.
			if(MotoPlay.currentPlayState == MotoPlay.PlayState.Death) {
				break;
			}
		}
	}
}
