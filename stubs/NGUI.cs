// A small working replacement for the NGUI interface library, which can't be had here: only the
// widgets and members the game's scripts use.
using System;
using UnityEngine;

public class UIButton : MonoBehaviour {
	public string normalSprite;
	public string pressedSprite;
}

public class UILabel : MonoBehaviour {
	public string text = "";
}

public class UISprite : MonoBehaviour {
	public int width;
}

public class UIProgressBar : MonoBehaviour {
	public float value;
}

// Lays its children along x, cellWidth apart, when asked to.
public class UIGrid : MonoBehaviour {
	public float cellWidth;
	public float cellHeight;
	public bool repositionNow;

	void Update () {
		if (repositionNow) {
			for (int i = 0; i < transform.GetChildCount(); i++) {
				transform.GetChild(i).localPosition = new Vector3(i * cellWidth, 0, 0);
			}
			repositionNow = false;
		}
	}
}

// Tells onCenter which child stands nearest the middle of the screen (world x 0).
public class UICenterOnChild : MonoBehaviour {
	public Action<GameObject> onCenter;

	void Start () {
		Recenter();
	}

	public void Recenter() {
		Transform nearest = null;
		for (int i = 0; i < transform.GetChildCount(); i++) {
			Transform child = transform.GetChild(i);
			if (nearest == null || Math.Abs(child.position.x) < Math.Abs(nearest.position.x)) {
				nearest = child;
			}
		}
		if (nearest != null && onCenter != null) {
			onCenter(nearest.gameObject);
		}
	}
}

// Moves its object to target, then rests.
public class SpringPanel : MonoBehaviour {
	public Vector3 target;

	void Update () {
		transform.localPosition = target;
		enabled = false;
	}
}

// Moves localPosition from `from` to `to` over duration seconds.
public class TweenPosition : MonoBehaviour {
	public Vector3 from;
	public Vector3 to;
	public float duration = 1f;
	private float factor = 0;

	void Update () {
		factor = Math.Min(1f, factor + Time.deltaTime / duration);
		transform.localPosition = from + (to - from) * factor;
	}
}
