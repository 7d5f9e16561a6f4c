/*
 * Keeps an integer score and, each frame, writes "Score : " plus the score into the attached Text,
 * so changes show on the next Update.
 */
using UnityEngine;

using UnityEngine.UI;


public class txtScoreManager : MonoBehaviour {


	Text	txtScore;
	int	iScore;

	void	Start () 
	{
		txtScore = GetComponent<Text>();
	}
	void	Update () 
	{
		txtScore.text = "Score : "+iScore;
	}

	public  void  SetScore( int score ) 
	{ 
		iScore = score; 
	}

	public  void      AddScore( int score ) 
	{ 
		iScore += score; 
	}

	public  int       GetScore(){ return  iScore; }

}
