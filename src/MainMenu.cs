using UnityEngine;

public class MainMenu : MonoBehaviour {
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		//退出游戏
		if (Input.GetKey(KeyCode.Escape)) {
			Application.Quit();
		}
	}
}
