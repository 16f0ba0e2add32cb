/*
 * Sets a moto button's label to the play text when that moto is unlocked, or to a money or score
 * price when it is locked. Update then polls the DataPre unlock flag each frame, so a later
 * purchase switches the label.
 */
using UnityEngine;

public class MotoChoseUpdateButtonText : MonoBehaviour {


	public enum PayMode{ PayMoney, PayScore}

	public PayMode currentPayMode = PayMode.PayMoney;
	public UILabel label; 

	public enum MotoNumber{ moto_1, moto_2}

	public MotoNumber moto_number = MotoNumber.moto_1;
 	
	public float price = 0;

	public bool isUnLock = false;

	public string sendObjectName;
	public string sendMessageName;

	private string labelName = "SELECT & PLAY";
	private string payMoney = "{0:C2}";
	private float rebate = 0.5f;

	/// <summary>
	/// High score needed to unlock in PayScore mode.
	/// </summary>
	private int payScoreModeUnlock = 20000;
	private string payScore = "SCORE {0}";

	// Use this for initialization
	void Start () {
		if(currentPayMode == PayMode.PayMoney) {
			// The enum value doubles as the unlock key: moto_1 reads "0", moto_2 reads "1".
			isUnLock = DataPre.getUnlock(((int)moto_number).ToString());
		} else if(currentPayMode == PayMode.PayScore) {
			if(DataPre.getHeightScoreValue() >= payScoreModeUnlock)
				isUnLock = true;
		}
		// A price of 0 counts as unlocked in either mode.
		if(price == 0 || isUnLock) {
			label.text = labelName;
			isUnLock = true;
		}else{
			if(currentPayMode == PayMode.PayMoney) {
				// Shows half the price in currency format with two decimals, e.g. a price of 3.98
				// shows 1.99.
				label.text = string.Format(payMoney, price*rebate);
			} else if(currentPayMode == PayMode.PayScore) {
				label.text = string.Format(payScore, payScoreModeUnlock);
			}
		}
	}

	void Update() {
		if(isUnLock == false) {
			// This polls the money unlock key even in PayScore mode.
			if(DataPre.getUnlock(((int)moto_number).ToString())) {
				label.text = labelName;
				isUnLock = true;
			}
		}
	}

	void OnSelectAndStart() {
		Application.LoadLevel(2);
	}
}
