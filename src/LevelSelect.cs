/*
 * Fills the level-select page with one icon per LevelData record, then highlights the user's
 * current level and drives the task panel, back and play actions. LoadData builds the icons,
 * schedules SetCurrentLevel a moment later and registers FreshTaskText as a notification observer.
 * SetCurrentLevel pans the page to the current icon and clicks it one second after the pan ends.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using GameDataEditor;
using DG.Tweening;
public class LevelSelect : MonoBehaviour 
{
    public LevelListMaker maker;
    public SelectType1 pageSelect;
    public RectTransform pagePanel;
    public TaskPlanel taskPlane;
    private bool haveLoaded = false;

    void Start () 
	{	
    }

    public void LoadData() 
    {
        // The haveLoaded guard makes later calls return at once, so the icons and the observer are
        // set up only once.
        if (haveLoaded)
        {
            return;
        }
        haveLoaded = true;
        List<string> keys = new List<string>();  
        List<string> tempKeys = Main.Sington().GetKeysBySchema("LevelData");
        foreach (var key in tempKeys)
        {
            GDELevelDataData levelData;
            Main.Sington().GetGameDate().TryGetCustom(key, out levelData);
            keys.Add(key);
        }
        List<GameObject> icons = maker.MakeList(keys.Count);

        for (int i = 0; i < icons.Count; i++)
        {
            GDELevelDataData levelData;
            Main.Sington().GetGameDate().TryGetCustom(keys[i], out levelData);

            // The level number is the key with its first five characters removed, e.g. key
            // "level12" gives 12; a key whose remainder is not an integer makes int.Parse throw.
            icons[i].GetComponent<LevelIcon>().level = int.Parse(levelData.Key.Remove(0,5));

            icons[i].GetComponent<LevelIcon>().starCount = levelData.nowStars;
            // A weather of 0 stores a random value from 0 to 3; any other value n is stored as
            // n-1, so weathers 1-4 map to 0-3.
            if (levelData.weather == 0)
            {
                levelData.weatherSave = UnityEngine.Random.Range(0, 4);
            }
            else 
            {
                levelData.weatherSave = levelData.weather - 1;
            }
            icons[i].GetComponent<LevelIcon>().wheather = levelData.weatherSave;

            if (!levelData.isunlcok)
            {
                icons[i].GetComponent<LevelIcon>().SetLock();
            }
            else
            {
                icons[i].GetComponent<LevelIcon>().SetUnLock();
            }
        }

        //这里有强依赖
        Invoke("SetCurrentLevel", 0.01f);

        NotificationCenter.DefaultCenter.AddObserver(this, "FreshTaskText");
    }

    void SetCurrentLevel() 
    {
        // nowlevel is 1-based, so level 1 picks index 0 of the maker's icon list.
        var current = maker.GetIconList()[Main.Sington().GetUserData().nowlevel-1].GetComponent<LevelIcon>();
        current.SetChoosed();
        // Moving the panel by the negated icon position brings that icon to the panel's anchor
        // origin.
        pagePanel.DOAnchorPos3D(new Vector3(-current.GetComponent<RectTransform>().anchoredPosition3D.x, -current.GetComponent<RectTransform>().anchoredPosition3D.y),0.5f).OnComplete(()=>
            {
                DOVirtual.DelayedCall(1,()=>
                {
                    current.OnClick();
                });
            });
    }

    public void FreshTaskText() 
    {
        UITween.ShowTween("TaskPanel");
        taskPlane.Show();
    }

    public void Back() 
    {
        ChangeScene.StartChange("Cover", 2);
    }

    public void OnCloseTaskPanel() 
    {
        UITween.HideTween("TaskPanel");
    }

    public void OnPlay()
    {
        // One PP is spent before the ingame scene is loaded through the Loading scene.
        PPSystem.Instance().UsePP(1);
        Loading.LoadScene("ingame", "Loading");
    }
}
