/*
 * Singleton that loads the game data file on Awake and gives access to it: the raw data
 * dictionary, keys by schema, a level record by number and the user record. Sington() creates a
 * persistent GameObject named Main on first use. Each frame, pressing Escape outside the Loading
 * and ingame scenes spawns one ExitGame prefab from Resources.
 */
using UnityEngine;
using System.Collections.Generic;
using GameDataEditor;

public class Main : MonoBehaviour {
	void Awake () 
	{
        GDEDataManager.Init("gde_data");
	}
	
    public Dictionary<string, object> GetGameDate() 
    {
      return GDEDataManager.DataDictionary;
    }

    public List<string> GetKeysBySchema(string schemaName) 
    {
        List<string> keys = new List<string>();
        GDEDataManager.GetAllDataKeysBySchema(schemaName, out keys);
        return keys;
    }

    public GDELevelDataData GetNowLevelData(int levelIndex) 
    {
        GDELevelDataData level;
        // The key is "level" plus the number, e.g. levelIndex 3 reads "level3".
        GetGameDate().TryGetCustom("level" + levelIndex, out level);
        return level;
    }

    public GDEUserDataData GetUserData() 
    {
        GDEUserDataData mUserData;
        GetGameDate().TryGetCustom("UserData", out mUserData);
        return mUserData;
    }

	void Update () 
	{       
        //点击返回键返回
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (Application.loadedLevelName == "Loading" || Application.loadedLevelName == "ingame")
            {
                return;
            }
            // The spawned copy is renamed ExitGame below, so this lookup stops a second copy while
            // one is open.
            if (GameObject.Find("ExitGame") == null)
            {
                GameObject exitGame = Instantiate(Resources.Load("ExitGame")) as GameObject;
                exitGame.name = "ExitGame";
            }
        }
	}

    public int nowLevel = 1;
    public int nowCoins;
    static Main mainSington;
    public static Main Sington()
    {
        // AddComponent runs Awake on the new active object, so the data file is loaded before the
        // instance is returned.
        if (mainSington == null)
        {
            GameObject mainObj = new GameObject();
            mainObj.name = "Main";
            DontDestroyOnLoad(mainObj);
            mainSington = mainObj.AddComponent<Main>();
            return mainSington;
        }
        else 
        {
            return mainSington;
        }
    }
}
