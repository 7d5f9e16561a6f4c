/*
 * Plays the result music on entry; ResultNextBtn plays the start sound and loads the 1_Game scene
 * again.
 */
using UnityEngine;
using UnityEngine.UI;

public class SceneManager_Result : MonoBehaviour {


    // Use this for initialization
    void Start() {
        GameObject.Find("Obj_SoundManager").GetComponent<SoundManager>()
                  .StartBgm((int)SoundResult.eBgm.RESULT_BGM);
    }

    // Update is called once per frame
    void Update() {

    }
    public void ResultNextBtn()
    {
        GameObject.Find("Obj_SoundManager").GetComponent<SoundManager>()
                      .StartEffectSound((int)SoundResult.eSound.RESULT_GAMESTART);
        GetComponent<SceneManagerSkeleton>().LoadLevelGame("1_Game");
    }
}
