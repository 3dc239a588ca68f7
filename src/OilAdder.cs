using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The fuel, kept in PlayerPrefs from 0 to the user's MaxOil (full on the first run). While it is
/// not full it refills addOilAmount every addOilTime seconds of real time (DateTime.Now, the time
/// of the last step kept in PlayerPrefs too).
/// </summary>
public class OilAdder
{
    public string oilKey = "Oil";
    public string oilTimeKey = "OilTime";
    public string futureTime_24Hour_Oil = "futureTime_24Hour_Oil";
    public string realMoneyBuy_Oil = "realMoneyBuy_Oil";
    public float addOilTime = 600;
    public float addOilAmount = 10;
    public bool postOnBuyOil;
    public bool showADsFlag;
    private static OilAdder sington;

    public static OilAdder GetSington()
    {
        if (sington == null)
        {
            sington = new OilAdder();
        }
        return sington;
    }

    float MaxOil
    {
        get { return Main.Sington().GetUserData().MaxOil; }
    }

    float Oil
    {
        get { return PlayerPrefs.GetFloat(oilKey, MaxOil); }
        set { PlayerPrefs.SetFloat(oilKey, Math.Max(0, Math.Min(value, MaxOil))); }
    }

    /// <summary>
    /// Adds the steps due since the last one. While full, the clock stays at now.
    /// </summary>
    void Refill()
    {
        DateTime now = DateTime.Now;
        DateTime last = new DateTime(long.Parse(PlayerPrefs.GetString(oilTimeKey, now.Ticks.ToString())));
        int steps = (int)((now - last).TotalSeconds / addOilTime);
        Oil += steps * addOilAmount;
        PlayerPrefs.SetString(oilTimeKey, (Oil >= MaxOil ? now : last.AddSeconds(steps * addOilTime)).Ticks.ToString());
    }

    public bool OilIsFull()
    {
        Refill();
        return Oil >= MaxOil;
    }

    /// <summary>
    /// The fuel in percent, 0 to 100.
    /// </summary>
    public float OilPesent()
    {
        Refill();
        return Oil / MaxOil * 100;
    }

    public void WatchADsdPlayerLife(float amount)
    {
        Refill();
        Oil += amount;
    }

    /// <summary>
    /// Seconds to the next refill step; 0 when full.
    /// </summary>
    public float remainAddoilTime
    {
        get
        {
            if (OilIsFull())
            {
                return 0;
            }
            DateTime last = new DateTime(long.Parse(PlayerPrefs.GetString(oilTimeKey)));
            return addOilTime - (float)(DateTime.Now - last).TotalSeconds;
        }
    }

    /// <summary>
    /// Seconds left of the bought period, whose end OilAddCanvas saves in seconds of the year.
    /// </summary>
    public float RemainTime_24Hour
    {
        get
        {
            double now = DateTime.Now.DayOfYear * 86400 + DateTime.Now.TimeOfDay.TotalSeconds;
            return (float)Math.Max(0, double.Parse(PlayerPrefs.GetString(futureTime_24Hour_Oil, "0")) - now);
        }
    }

    /// <summary>
    /// Writes the time as mm:ss, or hh:mm:ss from an hour up.
    /// </summary>
    public void SetTime(Text text, float time)
    {
        int s = (int)time;
        int h = s / 3600;
        text.text = (h > 0 ? h.ToString("00") + ":" : string.Empty) + (s / 60 % 60).ToString("00") + ":" + (s % 60).ToString("00");
    }
}
