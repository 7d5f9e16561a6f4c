/*
 * Starts the game music on entry; PlayerDead disables the touch canvas, passes the current score
 * to the shared data read by the result scene, and loads the 2_Result scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class SceneManager_Game : MonoBehaviour
{
    public txtScoreManager scptScoreManager;
    public UITouchManager scptTouchManager;

    // Use this for initialization
    void Start ()
    {
        GameObject.Find("Obj_SoundManager").GetComponent<SoundManager>()
                  .StartBgm((int)SoundGame.eBgm.GAME_BGM);
    }
	
	// Update is called once per frame
	void Update ()
    {

	}

    public void PlayerDead()
    {
        scptTouchManager.setActiveCanvas(false);
        GlobalTossData.Instance.SetScore(scptScoreManager.GetScore());
        GetComponent<SceneManagerSkeleton>().LoadLevelGame("2_Result");
    }
}
