/*
 * One score-list entry, stored and serialised as a comma-joined name and score string.
 */
using UnityEngine;

public class ScoreListItemBody {

	public string bodyName = "username";

	public string bodyScore = "0";

	public void setBodyValue(string value) {
		// Input with other than exactly two parts, such as "A,B,5", leaves both fields unchanged.
		string[] values = value.Split(',');
		if(values.Length == 2)
		{
			bodyName = values[0];
			bodyScore = values[1];
		}
	}

	public int getBodyScore(){
		// An empty score gives 0; non-numeric text is logged and also gives 0.
		if(bodyScore.Equals(string.Empty))
			return 0;
		int temp = 0;
		try{
			temp = System.Convert.ToInt32(bodyScore);
		}catch(System.Exception e){
			Debug.LogError(e);
			temp = 0;
		}
		return temp;
	}

	public void setBodyName(string name) {
		bodyName = name;
	}

	public void setBodyScore(int score){
		bodyScore = string.Empty + score;
	}

	public string getString() {
		return bodyName + "," + bodyScore;
	}
}
