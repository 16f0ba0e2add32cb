/*
 * Runs the player's bike in the play scene. Each frame while playing, it steers from the
 * accelerometer or the horizontal axis and tilts the model. It raises speed toward a maximum while
 * the touch or mouse button is held, lets it fall back toward a minimum when released, and adds to
 * the score. Hitting a Wall or Car starts the Death coroutine, which saves the score and enters
 * the Death state one second later. State, speed, level and score are static so other scripts in
 * the scene can read and change them; Start resets them because statics outlive scene loads.
 */
using UnityEngine;
using System.Collections;

public class MotoPlay : MonoBehaviour
{

	public enum PlayState{ Playing,Pausing,Deathing,Death, FirstPlay}
	private enum PlaySystem{ PlayPhone,PlayWin}

	/// <summary>
	/// Points added per frame: 1 while coasting, 3 while the button is held, plus the current
	/// level.
	/// </summary>
	private int offsetScore=1;

	private float playSpeed = 30f;

	public float particlePrefabX;
	public float particlePrefabY;
	public float particlePrefabZ;
	public GameObject particlePrefab;

	private PlaySystem mPlaySystem = PlaySystem.PlayWin;

	public static int score = 0;


    /// <summary>
    /// Base speed limits; each level adds 10 to the minimum and 20 to the maximum, so level 2 gives
    /// 80 to 140.
    /// </summary>
    static int minSpeed = 60;

    static int maxSpeed = 100;

    /// <summary>
    /// Speed change per second while accelerating or easing toward the minimum; dying brakes at
    /// twice this rate.
    /// </summary>
    public static float offsetSpeed = 50;

	private Transform mTransform;

	private bool isOpenTirgget = false;
	public static PlayState currentPlayState;

	public static int currentPlayLevel = 0;

	public static float currentMoveSpeed = 0f;

	/// <summary>
	/// Tilt limits in degrees, stepped one degree per frame; the check runs before the step, so Z
	/// can reach 11 and -11.
	/// </summary>
	private int maxAngleY = 6;
	private int maxAngleZ = 10;
	private int offsetAngle = 1;

	private float direction = 0;
	private int currentAngleY = 0;
	private int currentAngleZ = 0;

	private Transform motor;

	private Transform shadow;


	void Start () {

		// Phone mode is forced here, so the accelerometer steers whatever the field's initial
		// value.
		mPlaySystem = PlaySystem.PlayPhone;
		currentPlayLevel = 0;
		currentMoveSpeed = 0f;
		score = 0;
		mTransform = this.gameObject.transform;
		currentPlayState = PlayState.FirstPlay;
		isOpenTirgget = false;

		StartCoroutine(playDelay());

		motor = mTransform.Find("motor");

		shadow = mTransform.Find("shadow");
		shadow.GetComponent<Renderer>().enabled = true;

		// Converts the inspector X value into an offset from the bike's starting X.
		particlePrefabX = particlePrefabX - mTransform.position.x;

		// Players who have played before skip the FirstPlay prompt.
		if(DataPre.getFirstPlay() == false)
		{
			currentPlayState = PlayState.Playing;
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(currentPlayState == PlayState.Playing) {
			float offsetMoveX = 0;
			if(mPlaySystem == PlaySystem.PlayPhone){
				offsetMoveX = Input.acceleration.x * playSpeed * Time.deltaTime;
				// In phone mode the direction has the opposite sign to the move, whereas keyboard
				// mode uses the axis sign directly.
				if(offsetMoveX < 0){
					direction = 1;
				}else if(offsetMoveX > 0){
					direction = -1;
				}
				else{
					direction = 0;
				}
			}else if(mPlaySystem == PlaySystem.PlayWin){
				offsetMoveX = Input.GetAxisRaw("Horizontal") * playSpeed * Time.deltaTime;
				direction = Input.GetAxisRaw("Horizontal");
			}
			mTransform.Translate (Vector3.right * offsetMoveX,Space.World);
			if(direction > 0)
			{
				if(currentAngleY <= maxAngleY) {
					currentAngleY += offsetAngle;
				}
				if(currentAngleZ <= maxAngleZ) {
					currentAngleZ += offsetAngle;
				}
			}else if(direction < 0) {
				if(currentAngleY >= -maxAngleY) {
					currentAngleY -= offsetAngle;
				}
				if(currentAngleZ >= -maxAngleZ) {
					currentAngleZ -= offsetAngle;
				}
			} else {
				// With no input, both angles step back toward 0 by one degree per frame.
				if(currentAngleY != 0) {
					if(currentAngleY > 0) {
						currentAngleY -= offsetAngle;
					}else if(currentAngleY < 0) {
						currentAngleY += offsetAngle;
					}
				}
				if(currentAngleZ != 0) {
					if(currentAngleZ > 0) {
						currentAngleZ -= offsetAngle;
					}else if(currentAngleZ < 0) {
						currentAngleZ += offsetAngle;
					}
				}
			}
			// Only the Z angle is applied, rolling the motor child around the forward axis.
			motor.rotation = Quaternion.AngleAxis(currentAngleZ, Vector3.forward);

			if(Input.GetMouseButton(0)) {
				if(currentMoveSpeed < getMaxSpeed()) {
					currentMoveSpeed += offsetSpeed * Time.deltaTime;
				} else {
					// If one frame's step overshoots the maximum, speed is clamped back to it on
					// the next frame.
					currentMoveSpeed = getMaxSpeed();
				}
				offsetScore = 3;
			} else {

				offsetScore = 1;
				// Released: speed moves toward the minimum by one step per frame, so it hovers
				// within one step of it rather than landing on it exactly.
				if(currentMoveSpeed < getMinSpeed()) {
					currentMoveSpeed += offsetSpeed * Time.deltaTime;
				}else if(currentMoveSpeed > getMinSpeed()){
					currentMoveSpeed -= offsetSpeed * Time.deltaTime;
				}
				else {
					currentMoveSpeed = getMinSpeed();
				}
			}
			// E.g. at level 2 with the button held, this adds 5 per frame.
			score += offsetScore + currentPlayLevel;

		} else if(currentPlayState == PlayState.Death || currentPlayState == PlayState.Deathing) {
			if(currentMoveSpeed > 0){
				// Brakes at 100 units per second; a slight overshoot below 0 is set to 0 on the
				// next frame.
				currentMoveSpeed -= offsetSpeed * 2 * Time.deltaTime;
			}else{
				currentMoveSpeed = 0;
			}
		} else if(currentPlayState == PlayState.FirstPlay) {
			if(Input.GetMouseButton(0) || Input.GetKeyDown(KeyCode.Escape)) {
				currentPlayState = PlayState.Playing;
			}
		}

	}


	void OnTriggerEnter(Collider other) {
		Debug.Log(other.gameObject.tag);
		// Only a Playing bike can die, so a second hit during Deathing does not start another
		// coroutine.
		if(other.gameObject.tag == "Wall" && currentPlayState == PlayState.Playing) {
			currentPlayState = PlayState.Deathing;
			StartCoroutine(Death());
		}
		if(other.gameObject.tag == "Car" && currentPlayState == PlayState.Playing){
			currentPlayState = PlayState.Deathing;
			StartCoroutine(Death());
		}
		// Speed triggers raise the level in any state, which raises both speed limits and the
		// points earned per frame.
		if(other.gameObject.tag == "speed") {
			currentPlayLevel ++;
		}
	}


	public static int getMinSpeed() {
		return minSpeed + currentPlayLevel * 10;
	}

	public static int getMaxSpeed()
	{
		return maxSpeed + currentPlayLevel * 20;
	}


	IEnumerator playDelay(){
		yield return new WaitForSeconds(0.5f);
		isOpenTirgget = true;
	}

	IEnumerator Death() {
		Handheld.Vibrate();

		shadow.GetComponent<Renderer>().enabled = false;

		MotoDeathAnim mda = (MotoDeathAnim)motor.GetComponent("MotoDeathAnim");
		if(mda != null){
			mda.centerPostion = mTransform.position.x;
		}

		// Speed drops to 60% at impact, then Update brakes it to 0.
		currentMoveSpeed *= 0.6f;

		DataPre.setScoreValue(score);
		SceneName.currentPlayCount ++;
		// Only the fourth death of the session sends the rating dialog event; every other death
		// requests an interstitial.
		if(SceneName.currentPlayCount != 4){
			BelnonixUtil._interface.addAdEvent(BelnonixUtil.AdEvent.AD_ADMOB_I,"0");
		}else {
			BelnonixUtil._interface.addAdEvent(BelnonixUtil.AdEvent.DIALOG_STAR,"0");
		}

		yield return new WaitForSeconds(1);
		// The Death state arrives one second after impact; the button script shows the game-over
		// layer when it sees this state.
		currentPlayState = PlayState.Death;
	}
}
