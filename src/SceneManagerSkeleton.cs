/*
 * Thin front for a SceneMoveAToB: at start it activates that object, then passes scene loads on to
 * it and reports whether its scene-in fade has ended.
 */
using UnityEngine;

public class SceneManagerSkeleton : MonoBehaviour
{
    // ------ External -----
    public SceneMoveAToB scptSceneMoveManager;
    // ------ External -----
    //-------------------------------------------------------------------------
    private void Start()
    {
        scptSceneMoveManager.gameObject.SetActive ( true );
    }
    //-------------------------------------------------------------------------
    public  void    LoadLevelGame( string dest )
    {
        scptSceneMoveManager.LoadScene ( dest );
    }
    //-------------------------------------------------------------------------
    public  bool    ChkIsSceneIn()
    {
        // Stays false until the FadeOut on goColorSceneIn has completed once, then stays true.
        return  scptSceneMoveManager.isFinishSceneIn();
    }
    //-------------------------------------------------------------------------
}
