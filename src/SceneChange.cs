/*
 * Switches scene weather by index. Applying a weather item swaps the main texture on each listed
 * material and replaces the terrain's data. The snow object is shown only for index 1. On start
 * the view is refreshed, and this object is registered with the notification center under the name
 * FreshView. The refresh picks weather 1 or 0 at random in free mode. Otherwise it picks by
 * whether the user's current scene is "scene1".
 */
using UnityEngine;

public class SceneChange : MonoBehaviour
{
    [System.Serializable]
    public class ChangeTextureItem
    {
        public Material targetMaterial;
        public Texture texture;
    }

    [System.Serializable]
    public class weatherItem
    {
        public string weatherName = "Spring";
        public ChangeTextureItem[] changeTextureItem;
        public TerrainData terraindata;

        public void ChangeToThisWeather()
        {
            for ( int index = 0 ; index < changeTextureItem.Length; ++index )
            {
                // Sets the texture on the material object itself, so every renderer sharing that
                // material shows the new texture.
                changeTextureItem[ index ].targetMaterial.SetTexture( "_MainTex", changeTextureItem[ index ].texture );
            }
        }
    }

    public Terrain targetTerrain;
    public weatherItem[] weathers;
    public GameObject snow;

    [ContextMenu( "ChangeTo1" )]
    public void ChangeTo1()
    {
        ChangeWeather( 0 );
    }

    [ContextMenu( "ChangeTo2" )]
    public void ChangeTo2()
    {
        ChangeWeather( 1 );
    }

    public void ChangeWeather(int weatherNumber = 0)
    {
        // weatherNumber must be a valid index into weathers. Index 0 is the default.
        weathers[ weatherNumber ].ChangeToThisWeather();
        
        targetTerrain.terrainData = weathers[ weatherNumber ].terraindata;

        // Index 1 is the only weather that enables snow, and any other index disables it. A
        // missing snow object is skipped.
        if (weatherNumber == 1)
        {
            if (snow != null)
            {
                snow.SetActive(true);
            }
        }
        else
        {
            if (snow != null)
            {
                snow.SetActive(false);
            }
        }
    }
	// Use this for initialization
	void Start () 
    {
        FreshView();
        NotificationCenter.DefaultCenter.AddObserver(this, "FreshView");
	}

    public void FreshView()
    {
        if (ModeInfo.GetSington().IsInFreeMode())
        {
            // Values 0 to 49 out of 0 to 99 give an even chance of weather 1 or weather 0.
            if (Random.Range(0, 100) < 50)
            {
                
                ChangeWeather(1);
            }
            else
            {
                
                ChangeWeather(0);
            }
        }
        else
        {
            if (Main.Sington().GetUserData().nowScene == "scene1")
            {
                
                ChangeWeather(1);
            }
            else
            {
                
                ChangeWeather(0);
            }
        }
    }
}
