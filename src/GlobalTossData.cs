/*
 * Lazily created singleton holding one in-memory score, set by SetScore and read by GetScore;
 * nothing is persisted.
 */
using UnityEngine;

public class GlobalTossData
{
	//================== 게임관련 데이터 ===================

	private int Score;   //점수

	//================== 게임관련 데이터 끝 ===================




	static private GlobalTossData instance = null;

	/// <summary>
	/// Being public, this allows instances separate from Instance.
	/// </summary>
	public GlobalTossData()
	{
	}
	
	static public GlobalTossData Instance
	{
	    get
	    {
	        if (instance == null)
	        {
	            instance = new GlobalTossData();
	        }
	        
	        return instance;
	    }
	}

	public void SetScore ( int score )
	{
		Score = score;
	}

	public int GetScore()
	{
		return Score;
	}
	
}
