/*
 * Shows the saved score list. Entries separated by '|', each a comma-joined name and score, fill
 * the name and score labels in order, one every 0.1 seconds.
 */
using UnityEngine;
using System.Collections;

public class ScoreListScript : MonoBehaviour {
	public UILabel[] NoName;
	public UILabel[] NoScore;
	private string scorelist;
	
	void Start() {
		scorelist = DataPre.getScoreList();
		Debug.Log("score list - " + scorelist);
		StartCoroutine(loadScoreListData());
	}
	
	void Update () {
		if(Input.GetKey("escape")){
			OnBack();
		}
	}
	
	
	private void OnBack()
	{
		Application.LoadLevel(SceneName.MAIN_MENU);
	}
	
	IEnumerator loadScoreListData(){
		if(!scorelist.Equals(string.Empty)) {
			string[] values = scorelist.Split('|');
			Debug.Log("values - " + values.Length);
			for(int i = 0 ; i < values.Length; i ++) {
				Debug.Log("value - " + i + " - " + values[i]);
				string[] value = values[i].Split(',');
				yield return new WaitForSeconds(0.1f);

				string noname = value[0].Trim();
				if(noname.Length > 16){
					// Names over 16 characters keep their first 11 plus an ellipsis, so a
					// 20-character name shows as 14 characters.
					noname = noname.Substring(0,11) + "...";
				}
				NoName[i].text = noname;
				NoScore[i].text = value[1];
			}
		}
	}
}
