using UnityEngine;

public class SoundManager : MonoBehaviour {
	public AudioClip[] adcpBgm;			public int iPlayBgmGameStart = -1;
	public AudioClip[] adcpEffectSound;
	
	void Awake()
	{
		// Keeps the screen awake, since play may go a long time without touches.
		Screen.sleepTimeout = SleepTimeout.NeverSleep;
		DontDestroyOnLoad(this.gameObject);
		
		// Lookup by name finds the first object named Obj_SoundManager; if that is an older copy
		// from a previous scene it is destroyed so only one manager plays music.
		GameObject goSoundManager = GameObject.Find("Obj_SoundManager"); 
		if(goSoundManager != gameObject)
		{
			GameObject.Destroy(goSoundManager);
		}
    }
	
	// Use this for initialization
	void Start ()
	{
		if(iPlayBgmGameStart!=-1){StartBgm(iPlayBgmGameStart);}
	}

	void Update()
	{
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			Application.Quit();
		}
	}

	public void StartBgm(int argi)
	{
		// Passing -1 does nothing, and asking for the clip already loaded does not restart it, so
		// scene changes can request the same music without a skip.
		if(argi!=-1 && this.GetComponent<AudioSource>().clip != adcpBgm[argi])
		{
			this.GetComponent<AudioSource>().clip = adcpBgm[argi];
			this.GetComponent<AudioSource>().Play();
		}
	}
	
	public void StartEffectSound(int iSoundNumber)
	{
		// -1 means no sound; any other index must lie within adcpEffectSound.
		if( iSoundNumber != -1 )this.GetComponent<AudioSource>().PlayOneShot(adcpEffectSound[iSoundNumber]);
	}
	
	public void StopBgm()
	{
		this.GetComponent<AudioSource>().Stop();
	}
	
}
