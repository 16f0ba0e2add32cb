/*
 * Moto selection screen: a centred scroll grid decides which moto is selected, and the play button
 * shows a play or buy sprite depending on that moto's unlock flag in DataPre. The scroll buttons
 * shift the SpringPanel target by one cell width, then recentre a second later so UICenterOnChild
 * reports the centred item to SpriteOnCenter. Play either stores the selection and loads the
 * loading scene, or asks BelnonixUtil to buy the moto. The purchase result comes back as JSON to
 * getBuyResult.
 */
using UnityEngine;
using System.Collections;
using LitJson;

public class MotoChoseSprite : MonoBehaviour {


	public UIButton playBtn;

	private UICenterOnChild centerChild;

	private Transform mTransform;

	/// <summary>
	/// Selected moto index: 0 for MotoItem_1, 1 for MotoItem_2; also used, as a string, as the
	/// DataPre unlock key.
	/// </summary>
	private int currentSelectMoto = 0;

	/// <summary>
	/// Last item reported as centred; null until the first onCenter callback.
	/// </summary>
	private GameObject currentObject = null;

	private SpringPanel scrollViewSpringPanel = null;

	/// <summary>
	/// One grid cell width, the distance one scroll step moves the spring target; stays 0 if this
	/// object has no UIGrid.
	/// </summary>
	private float itemSizeWidth = 0;

	private bool isMoveItem = false;

	// Use this for initialization
	void Start () {
		// Moto 0 is unlocked every time this screen opens, so the first moto is always playable.
		DataPre.setUnLock("0");
		mTransform = transform;
		AddSpriteOnCenterDelegate();
		currentSelectMoto = DataPre.getCurrentSelectMoto();
		UIGrid gridPanel = gameObject.transform.GetComponent<UIGrid>();
		if(gridPanel)
		{
			itemSizeWidth = gridPanel.cellWidth;
		}

		scrollViewSpringPanel = mTransform.parent.GetComponent<SpringPanel>();

		// The grid is only scrolled at start when the saved selection is non-zero and the parent
		// has a SpringPanel.
		if((scrollViewSpringPanel != null) && (currentSelectMoto != 0))
		{
			StartCoroutine(InitGridPanel());
		}
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyUp(KeyCode.Escape)) {
			onBack();
		}
	}

	public void onBack()
	{
		Application.LoadLevel(SceneName.MAIN_MENU);
	}

	// Sprite item centred method
	void SpriteOnCenter(GameObject centeredObject)
	{
		// The first callback only records the centred object; the selection keeps the value loaded
		// in Start.
		if(currentObject == null){
			currentObject = centeredObject;
		}
		
		if(currentObject != centeredObject)
		{
			// Names other than these two leave the selection unchanged.
			if(centeredObject.name.Equals("MotoItem_1")){
				currentSelectMoto = 0;
			} else if(centeredObject.name.Equals("MotoItem_2")){
				currentSelectMoto = 1;
			}
			currentObject = centeredObject;
		}

		if(playBtn != null)
		{
			bool unLock = DataPre.getUnlock(currentSelectMoto.ToString());
			playBtn.normalSprite = unLock ? "btn_play1" : "btn_money1";
			playBtn.pressedSprite = unLock ? "btn_play2" : "btn_money2";
		}
	}
	
	void AddSpriteOnCenterDelegate()
	{
		centerChild = gameObject.transform.GetComponent<UICenterOnChild>();
		if(centerChild!= null)
		{
			// Plain assignment replaces any other onCenter handler already on the component.
			centerChild.onCenter = SpriteOnCenter;
		}
	}

	IEnumerator InitGridPanel(){
		// Half a second passes before the initial scroll; with a saved selection of 1 the grid
		// then moves one cell.
		yield return new WaitForSeconds(0.5f);
		if(currentSelectMoto == 1){
			onNextScrollPanel();
		}
	}

	IEnumerator UpdateCenterChild() {
		// Recentring one second after the scroll starts snaps the grid to the item nearest the
		// centre.
		yield return new WaitForSeconds(1);

		if(centerChild != null)
		{
			centerChild.Recenter();
		}
	}


	public void onNextScrollPanel() {
		// Subtracting a cell width moves the content left, toward the next item; enabling the
		// SpringPanel starts the move to the new target.
		scrollViewSpringPanel.target -= new Vector3(itemSizeWidth,0,0);
		scrollViewSpringPanel.enabled = true;

		StartCoroutine(UpdateCenterChild());
	}
	
	public void onPreviousScrollPanel() {
		scrollViewSpringPanel.target += new Vector3(itemSizeWidth,0,0);
		scrollViewSpringPanel.enabled = true;


		StartCoroutine(UpdateCenterChild());
	}


	public void getBuyResult(string callValue)
	{
		JsonData jd = JsonMapper.ToObject(callValue);
		string code = jd["resultCode"].ToString();
		string sku  = jd["sku"].ToString();
		if(code == "1")
		{
			try
			{
				// The sku is one below the moto key: sku "0" unlocks moto "1". A non-numeric sku
				// is logged by the catch.
				int index = int.Parse(sku) + 1;
				DataPre.setUnLock(index.ToString());
				// Re-runs the centring handler so the play button sprites refresh for the newly
				// unlocked moto.
				SpriteOnCenter(this.gameObject);
			}
			catch(System.Exception e)
			{
				Debug.LogError(e);
			}
		}else
		{
			Debug.Log("Buy Fail.. sku -> " + sku);
		}
	}

	public void onPlayGame()
	{
		bool unLock = DataPre.getUnlock(currentSelectMoto.ToString());
		if(unLock)
		{
			BelnonixUtil._interface.addAdEvent(BelnonixUtil.AdEvent.AD_ADMOB_B_SHOW,"0");
			DataPre.setPlaySelectMoto(currentSelectMoto);
				Application.LoadLevel(SceneName.LOADING);

		}else{

			// The buy index is the moto index minus one, matching the sku + 1 in getBuyResult;
			// locked moto 1 sends 0.
			BelnonixUtil._interface.addBuyEvent(currentSelectMoto - 1);	//0 , 1 , 2
		}
	}
}
