using UnityEngine;

public class SceneManager_Title : MonoBehaviour
{
    //-------------------------------------------------------------------------
    void	Start () 
	{

	}
	void	Update () 
    {

	}

    //-------------------------------------------------------------------------
    public  void    StartGame()
    {
        // Every script looks the sound manager up as "Obj_SoundManager". It is called without a
        // null check.
        GameObject.Find ( "Obj_SoundManager" ).GetComponent<SoundManager>().StartEffectSound( (int)EffectType.Button );

        GetComponent<SceneManagerSkeleton>().LoadLevelGame ( "1_Game" );
    }
    //-------------------------------------------------------------------------
}
