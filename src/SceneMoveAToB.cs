using UnityEngine;

/// <summary>
/// Fades goColorSceneOut in and then loads the queued scene.
/// </summary>
public class SceneMoveAToB : MonoBehaviour 
{
    string _strNextScene;
    bool _bIsSceneMove;


    //----- Move SceneFader -----
    public GameObject goColorSceneIn;
    public GameObject goColorSceneOut;

	void	Start () 
    {
    }
	void	FixedUpdate () 
	{
        // The load is called once the fade finishes. The finished flag stays set, so the queued
        // name is cleared after the load and later fixed steps before the switch do nothing.
        if ( null != _strNextScene && true == goColorSceneOut.GetComponent<FadeIn>().ChkIsFinish() )
        {
            if ( _strNextScene == "00_Title" )
            {
                // Returning to the title destroys the Obj_SoundManager object, presumably so the
                // title scene can provide its own. GameObject.Find returns null if none exists.
                Destroy ( GameObject.Find ( "Obj_SoundManager" ).gameObject );
            }
            Application.LoadLevel ( _strNextScene );
            _strNextScene = null;
        }
	}
    //	-------------------------------------------------------------------------
    //	Load Level by name
    //	-------------------------------------------------------------------------
    public  void    LoadScene( string strScene)
    { 
        // _bIsSceneMove is never reset in this class, so only the first request on this instance
        // is honoured.
        if ( false == _bIsSceneMove )
        {
            _bIsSceneMove = true;
            

            goColorSceneOut.SetActive(true);
            goColorSceneOut.GetComponent<FadeIn>().StartMethod();
            _strNextScene = strScene; 
        }
    }
    public  void    LoadScene( string strScene, float fTime )
    {
        if ( false == _bIsSceneMove )
        {
            _bIsSceneMove = true;
            
            goColorSceneOut.SetActive(true);
            // fTime is in milliseconds, matching FadeIn.fDuration. It is set before StartMethod so
            // the new rate is picked up.
            goColorSceneOut.GetComponent<FadeIn>().fDuration = fTime;
            goColorSceneOut.GetComponent<FadeIn>().StartMethod();
            _strNextScene = strScene;
        }
    }
    //-------------------------------------------------------------------------
    //-----Check SceneIn is Finish-----
    //-------------------------------------------------------------------------
    public  bool    isFinishSceneIn()
    {
        // Reports the scene-in fade as finished. The flag stays true after completion.
        return  goColorSceneIn.GetComponent<FadeOut>().ChkIsFinish();
    }
	//-------------------------------------------------------------------------
}
