/*
 * Orders score entries from highest score to lowest.
 */
using System.Collections.Generic;


// 实现IComparer接口
public class ScoreListSort : IComparer<ScoreListItemBody> {  
	/// <summary>
	/// A negative result puts x first, so higher scores lead; a null entry sorts after a non-null
	/// one.
	/// </summary>
	public int Compare(ScoreListItemBody x,ScoreListItemBody y){  
		if(x==null && y!=null)  
			return  1;  
		if(x!=null && y==null)  
			return -1;  
		
		if(x.getBodyScore() > y.getBodyScore()) {  
			return -1;  
		}else if(x.getBodyScore() < y.getBodyScore())  {
			return 1;  
		}else  {
			return 0;  
		}
	}  
}
