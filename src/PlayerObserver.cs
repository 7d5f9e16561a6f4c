using UnityEngine;

public class PlayerObserver : MonoBehaviour
{

    public PlayerInfo scptPlayerInfo;

	// Use this for initialization
	void Start ()
    {
		
	}
	
	// Update is called once per frame
	void Update ()
    {
		// Health at or below zero ends the run; this check repeats every frame until the scene
		// changes.
		if(scptPlayerInfo.iPlayer_Hp <= 0.0f)
        {
            GetComponent<SceneManager_Game>().PlayerDead();
        }
	}
}
