/*
 * Sets a TweenPosition's start to the object's local position and its end to that position plus
 * moveDistance and one sprite width, leftward if moveToLeft is set.
 */
using UnityEngine;
using AnimationOrTween;

[AddComponentMenu("NGUI/Tween/Position")]
public class UITweenPostion : TweenPosition {

	public Vector3 moveDistance;

	public bool moveToLeft;
	// Use this for initialization
	void Start () {
		Vector3 position = gameObject.transform.localPosition;
		UISprite sprite = gameObject.GetComponent<UISprite>();
		Vector3 tempVector3 = Vector3.zero;
		if(sprite)
		{
			// E.g. a width of 200 with moveToLeft gives -200; without a UISprite, only
			// moveDistance applies.
			tempVector3.x = sprite.width * (moveToLeft ? -1 : 1);
		}
		to = tempVector3 + moveDistance + position;
		from = position; 
	}
}
