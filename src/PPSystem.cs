using System;
using UnityEngine;

/// <summary>
/// Play points, kept in PlayerPrefs: maxPP on the first run, one spent for each level played.
/// </summary>
public class PPSystem
{
    public int maxPP = 5;
    private static PPSystem instance;

    public static PPSystem Instance()
    {
        if (instance == null)
        {
            instance = new PPSystem();
        }
        return instance;
    }

    public int nowPP
    {
        get { return PlayerPrefs.GetInt("nowPP", maxPP); }
        set { PlayerPrefs.SetInt("nowPP", value); }
    }

    public void UsePP(int count)
    {
        nowPP = Math.Max(0, nowPP - count);
    }
}
