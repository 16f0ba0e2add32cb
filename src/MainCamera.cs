/*
 * Drives one play session from the camera object. Start launches the endless car-spawning
 * coroutine, places the first road piece and spawns the chosen motorcycle. Each frame, Update
 * reads the shared MotoPlay.currentPlayState and keeps at most one of the four audio sources
 * running for that state. During Playing it also chains road pieces from the reusable roadPrefab
 * set. DataPre.sound is checked before any sound starts and again at the end of every frame, where
 * it silences all four.
 */
using UnityEngine;
using System.Collections;

public class MainCamera : MonoBehaviour {   
	//进行加速时播放的音效
	public AudioSource motoMoveSound;
	//汽车撞击声音
	public AudioSource motoSpeedSound;
	//人物死亡的声音
	public AudioSource motoDeathSound;      
	//其他声音
	public AudioSource motoOtherSound;
	
	//车
	public GameObject[] CarParfabs;
	//路
	public GameObject[] roadPrefab;
	//摩托车
	public GameObject[] motorListPrefab;
	//创建车的开始位置
	public static float carStartZ = 70;
	
	//获取主摄像机位置
	private Transform mTransform;
	//死亡声音是否已播放
	private bool isPlayDeathSound;
	
	// Use this for initialization
	void Start () {
		mTransform = gameObject.transform;
		//开始创建车
		StartCoroutine(CreateCar());
		isPlayDeathSound = false;
		//设置道路起点
		setFirstDisplayRoadGameObject();
		//设置摩托车
		int index = DataPre.getCurrentSelectMoto();
		// A stored selection past the end of motorListPrefab falls back to the first motorcycle;
		// for example, index 3 with three prefabs gives 0.
		if (index >= motorListPrefab.Length) {
			index = 0;
		}
		Instantiate(motorListPrefab[index]);
	}
	
	// Update is called once per frame
	void Update () {
		if (MotoPlay.currentPlayState == MotoPlay.PlayState.Playing) {
			//加速状态
			if (Input.GetMouseButton(0)) {
				//停止其他声音
				if (motoOtherSound.isPlaying) {
					motoOtherSound.Stop();
				}
				//停止移动声音
				if (motoMoveSound.isPlaying) {
					motoMoveSound.Stop();
				}
				//停止死亡声音
				if (motoDeathSound.isPlaying) {
					motoDeathSound.Stop();
				}
				//加速时播放的声音
				if (!motoSpeedSound.isPlaying && DataPre.sound) {
					motoSpeedSound.Play();
				}
			} else {
				//停止加速声音
				if (motoSpeedSound.isPlaying) {
					motoSpeedSound.Stop();
				}
				//停止死亡声音
				if (motoDeathSound.isPlaying) {
					motoDeathSound.Stop();
				}
				//停止其他声音
				if (motoOtherSound.isPlaying) {
					motoOtherSound.Stop();
				}
				//播放移动声音
				if (!motoMoveSound.isPlaying && DataPre.sound) {
					motoMoveSound.Play();
				}
			}
			//设置屏幕显示物体，随机创建道路
			setDisplayGameObject();
			// Cleared while playing so that the next Deathing state switches the sounds over
			// again.
			isPlayDeathSound = false;
		} else if (MotoPlay.currentPlayState == MotoPlay.PlayState.Deathing) {
			//死亡状态
			if (!isPlayDeathSound) {
				//停止其他声音
				if (motoOtherSound.isPlaying) {
					motoOtherSound.Stop();
				}
				//停止移动声音
				if (motoMoveSound.isPlaying) {
					motoMoveSound.Stop();
				}
				//停止加速声音
				if (motoSpeedSound.isPlaying) {
					motoSpeedSound.Stop();
				}
				//播放死亡声音
				if (!motoDeathSound.isPlaying && DataPre.sound) {
					motoDeathSound.Play();
				}
				// Set on the first Deathing frame so the sounds are stopped and the death sound
				// started only once per death.
				isPlayDeathSound = true;
			}
		} else {
			//游戏没有开始的时候
			//停止移动声音
			if (motoMoveSound.isPlaying) {
				motoMoveSound.Stop();
			}
			//停止加速声音
			if (motoSpeedSound.isPlaying) {
				motoSpeedSound.Stop();
			}
			//停止死亡声音
			if (motoDeathSound.isPlaying) {
				motoDeathSound.Stop();
			}
			//其他音乐播放
			if (!motoOtherSound.isPlaying && DataPre.sound) {
				motoOtherSound.Play();
			}
		}
		//设置声音
		if (!DataPre.sound) {
			//停止移动声音
			if (motoMoveSound.isPlaying) {
				motoMoveSound.Stop();
			}
			//停止加速声音
			if (motoSpeedSound.isPlaying) {
				motoSpeedSound.Stop();
			}
			//停止死亡声音
			if (motoDeathSound.isPlaying) {
				motoDeathSound.Stop();
			}
			//停止其他声音
			if (motoOtherSound.isPlaying) {
				motoOtherSound.Stop();
			}
		}
	}
	
	//创建障碍物【车】
	IEnumerator CreateCar() {
		//开始创建车
		yield return new WaitForSeconds(4.0f);
		while(true) {
			//创建间隔
			yield return new WaitForSeconds(0.5f);
			//获取要创建的车的数量 最大创建5辆车 
			int carNum = Random.Range(0, 2 + MotoPlay.currentPlayLevel);
			// Random.Range with ints excludes the upper bound, so level 1 gives 0 to 2 cars, and
			// level 5 gives 0 to 6 cars, capped here to 5.
			if (carNum > 5) {
				carNum = 5;
			}
			//当前创建的数量
			int currentCar = 0;
			//开始创建车
			while(currentCar < carNum) {
				// Cars skipped outside Playing still count toward the burst, so a paused burst is
				// dropped rather than resumed later.
				if (MotoPlay.currentPlayState == MotoPlay.PlayState.Playing) {
					// Each car spawns at x 0, height 0 and z carStartZ with identity rotation,
					// followed by a 0.2 to 1.0 second gap before the next one.
					Instantiate(CarParfabs[Random.Range(0 , CarParfabs.Length)], 
									new Vector3(0, 0 , carStartZ), 
									new Quaternion(0, 0, 0, 1));
					//两辆车之间的距离
					yield return new WaitForSeconds(Random.Range(0.2f, 1.0f));
				}
				currentCar ++;
			}
		}
	}
	
	//设置第一段路的显示位置
	private void setFirstDisplayRoadGameObject() {
		// Road pieces are existing scene objects that are moved and reused, not instantiated, so
		// roadPrefab[0] must carry a Birdge component.
		roadPrefab[0].transform.position = new Vector3(0, 0, 0);
		Birdge birdge = (Birdge)roadPrefab[0].GetComponent("Birdge");
		birdge.isMove = true;
	}
	
	//设置物体是否显示
	private void setDisplayGameObject() {
		for (int i = 0; i < roadPrefab.Length; i++) {
			Birdge mBirdge = (Birdge)roadPrefab[i].GetComponent("Birdge");
			if (mBirdge.isMove == true && mBirdge.isCreateRoad == false) {
				// A moving piece that has not yet chained a successor and has reached its
				// createIndex hands off to another random piece. The new piece is placed using how
				// far this one passed createIndex; for example, createIndex 10 and z 9.6 give 0.4.
				if (roadPrefab[i].transform.position.z <= mBirdge.createIndex) {
					int index = getRandomIndex(i);
					Debug.Log("index " + index);
					Birdge nBirdge = (Birdge)roadPrefab[index].GetComponent("Birdge");
					nBirdge.setPostion(mBirdge.createIndex - roadPrefab[i].transform.position.z);
					nBirdge.isMove = true;
					mBirdge.isCreateRoad = true;
					break;
				}
			} 
		}
	}
	
	//获取下一个创建道路的索引值
	private int getRandomIndex(int index) {
		// Needs at least two road pieces, because it redraws until the index differs from the
		// current one.
		int rdIndex = Random.Range(0, roadPrefab.Length);
		if (index == rdIndex) {
			return getRandomIndex(index);
		}
		return rdIndex;
	}
}
