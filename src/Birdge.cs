using UnityEngine;

/// <summary>
/// A road piece: moves toward the camera while isMove, and is laid again ahead of the piece that
/// reached createIndex.
/// </summary>
public class Birdge : MonoBehaviour {
	//是否移动
	public bool isMove = false;
	//是否已创建下一段路
	public bool isCreateRoad = false;
	//到达这个位置时创建下一段路
	public float createIndex;
	//路的长度
	public float length;

	// Update is called once per frame
	void Update () {
		if (isMove && MotoPlay.currentPlayState != MotoPlay.PlayState.Pausing) {
			transform.Translate(Vector3.forward * (-MotoPlay.currentMoveSpeed * Time.deltaTime));
		}
	}

	//设置位置，接在上一段路的后面
	public void setPostion(float overshoot) {
		Vector3 position = transform.position;
		transform.position = new Vector3(position.x, position.y, createIndex + length - overshoot);
		isCreateRoad = false;
	}
}
