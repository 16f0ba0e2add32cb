/*
 * Pulses the object's scale around its original size: it grows 0.001 per frame to 1.02 over about
 * 20 frames, then shrinks 0.0001 per frame to 0.99 over about 100 frames, resetting to 1 between
 * phases.
 */
using UnityEngine;

public class RateSprite : MonoBehaviour {

	private Transform mTransform;
	private Vector3 scale;
	private bool flag = false;

	private float speedTime = 1f;

	// Use this for initialization
	void Start () {
		mTransform = transform;
		scale = mTransform.localScale;
	}
	
	// Update is called once per frame
	void Update () {
		if(flag) {
			speedTime += 0.001f;
			mTransform.localScale = scale * speedTime;
			if(speedTime >= 1.02f) {
				flag = false;
				speedTime = 1f;
			}
		}else {
			speedTime -= 0.0001f;
			mTransform.localScale = scale * speedTime;
			if(speedTime <= 0.99f) {
				flag = true;
				speedTime = 1f;
			}
		}

	}
}
