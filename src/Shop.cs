/*
 * Shop setup driven from the Inspector, plus a back action. GetCashButtons gathers child
 * BuyCashButtons sorted by sibling index; FillInfos then copies key, price, coin amount and icon
 * from parallel lists by the same index and shows the hot badge only on the last hotCount buttons.
 * Back returns to the previous scene, through the Loading scene when that scene is Garage.
 */
using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine.UI;
using GameDataEditor;

public class Shop : MonoBehaviour {

    public List<BuyCashButton> cashButtons = new List<BuyCashButton>();
    public List<Sprite> cashButtonsIcons = new List<Sprite>();
    public List<string> itemsPurchaseKey = new List<string>();
    public List<float> itemsPurchasePrice = new List<float>();
    public List<int> itemsAddCoinCount = new List<int>();
    public int hotCount = 3;
	void Start () 
	{
       
	}
    /// <summary>
    /// Run from the component's context menu in the Inspector.
    /// </summary>
    [ContextMenu("GetCashButtons")]
    public void GetCashButtons() 
    {
        cashButtons.Clear();
        cashButtons.AddRange(gameObject.GetComponentsInChildren<BuyCashButton>());
        cashButtons.Sort((BuyCashButton a, BuyCashButton b) =>
        {
            // Orders buttons by their position among siblings; buttons under different parents can
            // share an index.
            return a.transform.GetSiblingIndex() - b.transform.GetSiblingIndex();
        });
    }

    [ContextMenu("FillInfos")]
    public void FillInfos() 
    {
        // Each parallel list needs at least as many entries as cashButtons, or indexing throws.
        for (int i = 0; i < cashButtons.Count; i++)
        {
            cashButtons[i].key = itemsPurchaseKey[i];
            cashButtons[i].price = itemsPurchasePrice[i];
            cashButtons[i].AddCoin = itemsAddCoinCount[i];
            cashButtons[i].FillInfo();

            cashButtons[i].icon.sprite = cashButtonsIcons[i];
            cashButtons[i].icon.SetNativeSize();

            // e.g. 6 buttons with hotCount 3: indices 0-2 hide the badge and 3-5 show it.
            if (i < cashButtons.Count - hotCount)
            {
                if (cashButtons[i].hotImage)
                {
                    cashButtons[i].hotImage.gameObject.SetActive(false);
                }
            }
            else
            {
                if (cashButtons[i].hotImage)
                {
                    cashButtons[i].hotImage.gameObject.SetActive(true);
                }
            }
        }
    }

    public void Back()
    {
        if (ChangeScene.lastSceneName == "Garage")
        {
            Loading.LoadScene(ChangeScene.lastSceneName, "Loading");
        }
        else 
        {
            ChangeScene.StartChange(ChangeScene.lastSceneName,2);
        }
    }

    void OnBuy1()
    {

    }

    void OnBuy2()
    {

    }
    void OnBuy3()
    {

    }
    void OnBuy4()
    {

    }
    void OnBuy5()
    {

    }
    void OnBuy6()
    {

    }
}
