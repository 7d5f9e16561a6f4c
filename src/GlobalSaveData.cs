/*
 * Lazily created singleton that mirrors a version number and three integer scores in Unity
 * PlayerPrefs. Creating the instance loads every field, and Save writes them back under the same
 * key names. LoadKey returns the stored value, or writes and returns the given default when the
 * key is absent.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;

public class GlobalSaveData
{
	// 1 : 기본
    public int iVersion;

    public int iScore1;
    public int iScore2;
    public int iScore3;

    static private GlobalSaveData instance = null;

    private GlobalSaveData()
    {
        Load();
    }

    /// <summary>
    /// SetInt only updates PlayerPrefs, so changes reach disk when Unity flushes PlayerPrefs or
    /// something calls PlayerPrefs.Save.
    /// </summary>
    public void Save()
    {
        PlayerPrefs.SetInt("iVersion", iVersion);
        PlayerPrefs.SetInt("iScore1", iScore1);
        PlayerPrefs.SetInt("iScore2", iScore2);
        PlayerPrefs.SetInt("iScore3", iScore3);
    }

    public void Load()
    {
		iVersion = LoadKey("iVersion", 1);
		iScore1 = LoadKey("iScore1", 0);
		iScore2 = LoadKey("iScore2", 0);
		iScore3 = LoadKey("iScore3", 0);
    }

    static public GlobalSaveData Instance
    {
        get
        {
            // The first access runs the private constructor and so loads from PlayerPrefs.
            if (instance == null)
            {
                instance = new GlobalSaveData();
            }

            return instance;
        }
    }

    public int LoadKey( string strName, int iKeyValue )
    {
        int iReturnValue = -1;

        if ( PlayerPrefs.HasKey(strName) )
        {
            iReturnValue = PlayerPrefs.GetInt(strName);
        }
        else
        {
            // A missing key is stored with its default at once, so after one Load every key
            // exists; on a first run iVersion is 1 and each score is 0.
            iReturnValue = iKeyValue;
            PlayerPrefs.SetInt(strName, iKeyValue);
        }

        return iReturnValue;
    }

    public float LoadKey(string strName, float fKeyValue)
    {
        float fReturnValue = -1;

        if (PlayerPrefs.HasKey(strName))
        {
            fReturnValue = PlayerPrefs.GetFloat(strName);
        }
        else
        {
            fReturnValue = fKeyValue;
            PlayerPrefs.SetFloat(strName, fKeyValue);
        }

        return fReturnValue;
    }

}
