using UnityEngine;

public class MotoScript : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
		// A takes priority over D, and with neither held the animation blends back to middle.
		if(Input.GetKey(KeyCode.A))
		{
			GetComponent<Animation>().CrossFade("left");
		}else if(Input.GetKey(KeyCode.D))
		{
			GetComponent<Animation>().CrossFade("right");
		}else
		{
			GetComponent<Animation>().CrossFade("middle");
		}
	}
}
