/*
 * Once the scene reports it has entered, reveals the result texts and button a single time,
 * inserts this run's score into the saved top-three list, saves only when the list changes, and
 * shows the ranking and score.
 */
using UnityEngine;
using UnityEngine.UI;

public class Result_txtManager : MonoBehaviour
{
    public Text txt1stScore = null;
    public Text txt2ndScore = null;
    public Text txt3rdScore = null;
    public Text txtScore = null;
    public GameObject goBtn = null;
    public SceneManagerSkeleton scptSceneManagerSktn = null;
    /// <summary>
    /// Keeps the reveal and ranking update to one pass instead of repeating it every frame.
    /// </summary>
    bool bActive = false;


	void Start ()
    {

	}
	
	void Update ()
    {
        if(scptSceneManagerSktn.ChkIsSceneIn() == true && bActive == false)
        {            
            txt1stScore.gameObject.SetActive(true);
            txt2ndScore.gameObject.SetActive(true);
            txt3rdScore.gameObject.SetActive(true);
            txtScore.gameObject.SetActive(true);
            goBtn.SetActive(true);

            bActive = true;
            // Ties count as higher and push lower entries down; e.g. saved 500/300/100 with a
            // score of 300 becomes 500/300/300 and the old 100 drops out, while a score below the
            // third entry leaves the saved data unchanged.
            if(GlobalTossData.Instance.GetScore() >= GlobalSaveData.Instance.iScore1)
            {
                GlobalSaveData.Instance.iScore3 = GlobalSaveData.Instance.iScore2;
                GlobalSaveData.Instance.iScore2 = GlobalSaveData.Instance.iScore1;
                GlobalSaveData.Instance.iScore1 = GlobalTossData.Instance.GetScore();
                GlobalSaveData.Instance.Save();
            }
            else if (GlobalTossData.Instance.GetScore() >= GlobalSaveData.Instance.iScore2)
            {
                GlobalSaveData.Instance.iScore3 = GlobalSaveData.Instance.iScore2;
                GlobalSaveData.Instance.iScore2 = GlobalTossData.Instance.GetScore();
                GlobalSaveData.Instance.Save();
            }
            else if (GlobalTossData.Instance.GetScore() >= GlobalSaveData.Instance.iScore3)
            {
                GlobalSaveData.Instance.iScore3 = GlobalTossData.Instance.GetScore();
                GlobalSaveData.Instance.Save();
            }
            txt1stScore.text = "1st : " + GlobalSaveData.Instance.iScore1;
            txt2ndScore.text = "2nd : " + GlobalSaveData.Instance.iScore2;
            txt3rdScore.text = "3rd : " + GlobalSaveData.Instance.iScore3;
            txtScore.text = "Score : " + GlobalTossData.Instance.GetScore();
        }
	}
}
