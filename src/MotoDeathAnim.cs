/*
 * Plays the crash animation while MotoPlay.currentPlayState is Deathing. The whole object drifts
 * forward and to one random side, the child named moto is tilted, and the child named people is
 * thrown forward and turned. Start records the starting transforms that initIndex later restores.
 */
using UnityEngine;

public class MotoDeathAnim : MonoBehaviour {
	//人
	private Transform people;
	//摩托车
	private Transform moto;
	private Transform mTransform;
	
	//人旋转方向
	private int[] fangxiang = new int[]{-1, 1};
	//摩托车移动方向
	public float centerPostion = 0; 
	
	//摩托车最大移动距离
	private float motoMoveMaxZ = 8f;
	private float motoMoveMaxX = 15f;
	//摩托车移动速度
	private float motoMoveSpeed = 2f;
	
	//人的最大移动距离
	private float peopleMoveMaxZ = 20f;
	//人的移动速度
	private float peopleMoveSpeed = 40;
		
	private Quaternion peopleRotation;
	private Quaternion motoRotation;
	private Vector3 peoplePostion;
	private Vector3 motoPostion;
	private Vector3 thisPostion;
	
	// Use this for initialization
	void Start () {
		mTransform = gameObject.transform;
		thisPostion = mTransform.localPosition;
		for (int i = 0; i < mTransform.GetChildCount(); i ++) {
			if (mTransform.GetChild(i).name == "people") {
				people = mTransform.GetChild(i);		
				peopleRotation = people.rotation;	
				peoplePostion = people.localPosition;
			} else if (mTransform.GetChild(i).name == "moto") {
				moto = mTransform.GetChild(i);
				motoRotation = moto.rotation;	
				motoPostion = moto.localPosition;
			}
		}
	}
	
	// Update is called once per frame
	void Update () {
		if (MotoPlay.currentPlayState == MotoPlay.PlayState.Deathing) {
			// Zero means no side has been chosen yet. Index 0 or 1 picks -1 or 1 once, and
			// initIndex leaves that choice in place.
			if (centerPostion == 0) {
				centerPostion = fangxiang[Random.Range(0, 2)];
			}
			//摩托车移动
			if (motoMoveMaxZ > mTransform.position.z) {
				// Moves at 2 units per second, about 0.033 per frame at 60 fps, until world z
				// reaches 8. The sideways drift stops once x passes 15 or -15.
				float z = motoMoveSpeed * Time.deltaTime;
				Vector3 deathingMotoDirection = Vector3.forward * z;
				if (centerPostion > 0) {
					if (mTransform.position.x < motoMoveMaxX) {
						float x = motoMoveSpeed * Time.deltaTime;
						deathingMotoDirection += Vector3.right * x;
					}
				} 
				if (centerPostion < 0) {
					if (mTransform.position.x > -motoMoveMaxX) {
						float x = - motoMoveSpeed * Time.deltaTime;
						deathingMotoDirection += Vector3.right * x;
					}
				}
				mTransform.Translate(deathingMotoDirection);
			}
			moto.rotation = Quaternion.AngleAxis(-65, Vector3.forward);
			//人移动
			if (peopleMoveMaxZ > people.position.z) {
					// People move at 40 units per second, about 0.67 per frame at 60 fps, until
					// their world z reaches 20.
					float z = peopleMoveSpeed * Time.deltaTime;
					Vector3 deathingPeopleDirection = Vector3.forward * z;
					people.Translate(deathingPeopleDirection);
			}
			people.rotation = Quaternion.AngleAxis(80, Vector3.left);
		}
	}
	//初始化
	public void initIndex() {
		// Rotations are restored in world space and positions in local space, matching how Start
		// captured them.
		people.rotation = peopleRotation;
		people.localPosition = peoplePostion;
		moto.rotation = motoRotation;
		moto.localPosition = motoPostion;
		mTransform.localPosition = thisPostion;
	}
}
