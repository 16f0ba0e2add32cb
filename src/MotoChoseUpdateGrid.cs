using UnityEngine;

public class MotoChoseUpdateGrid : MonoBehaviour {

	public UIGrid GridPanel;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Cell size follows this object's scale, and the grid is laid out again every frame.
		GridPanel.cellWidth = gameObject.transform.localScale.x;
		GridPanel.cellHeight = gameObject.transform.localScale.y;
		GridPanel.repositionNow = true;
	}
}
