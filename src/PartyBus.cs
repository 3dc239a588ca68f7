/*
 * Applies the look and handling stored in the game data record named CarName to the assigned
 * materials and the RCC controller. Awake applies the current paint and wheel, then registers
 * three notification handlers: one reapplies them, the others preview the temporary wheel or
 * paint. Body and wheel each get either a texture from Resources/CarTex or a plain color, chosen
 * by bodyTexType and wheelTexType. freshCollider turns every child WheelCollider off for 0.1 s and
 * then back on.
 */
using UnityEngine;
using System.Collections;
using GameDataEditor;
using DG.Tweening;

public class PartyBus : MonoBehaviour {
    /// <summary>
    /// Texture sets _MainTex from a loaded resource; Color sets _Color from the record's
    /// paintcolor.
    /// </summary>
    public enum CarItemTexType
    {
        Texture,
        Color
    }

    public CarItemTexType bodyTexType;
    public CarItemTexType wheelTexType;
    public Material body;
    public Material body1;
    public Material wheel;
    public GameObject[] borads;
    public GameObject[] boradHolders;
    public Transform lan;
    public string CarName = "car1";
    public void freshCollider() {
        StartCoroutine(FreshCollider());
    }

    /// <summary>
    /// The array is collected before the wait, so only these same colliders are re-enabled.
    /// </summary>
    IEnumerator FreshCollider() {
        WheelCollider[] ws = transform.GetComponentsInChildren<WheelCollider>();
        for (int i = 0;i < ws.Length;++i) {
            ws[i].gameObject.SetActive(false);
        }
        yield return new WaitForSeconds(0.1f);
        for (int i = 0; i < ws.Length; ++i)
        {
            ws[i].gameObject.SetActive(true);
        }
    }

    public GameObject nowConnetBody;
    void Awake () 
	{
        // This runs before the observers are added, so the saved look is applied in Awake.
        FreashPartyBusSurface();
        //这里有强依赖
        NotificationCenter.DefaultCenter.AddObserver(this, "FreashPartyBusSurface");
        NotificationCenter.DefaultCenter.AddObserver(this,"FreashPartyBusSurface_Temp_Wheel");
        NotificationCenter.DefaultCenter.AddObserver(this,"FreashPartyBusSurface_Temp_Color");
	}

    public void FreashPartyBusSurface()
    {
        GDECarData carData;
        Main.Sington().GetGameDate().TryGetCustom(CarName, out carData);
        if (carData != null)
        {
            if (bodyTexType == CarItemTexType.Texture)
            {
                var comeTex = (Texture)Resources.Load("CarTex/" + carData.nowpaint.resouce);
                body.SetTexture("_MainTex", comeTex);

                // The second body material loads the resource name plus "_0" plus its seventh
                // character, e.g. "bodyA_1" loads "bodyA_1_01"; names shorter than seven
                // characters make Substring throw.
                if (isMixBodyMaterial)
                {
                    var comeTex1 = (Texture)Resources.Load("CarTex/" + carData.nowpaint.resouce + "_0" + carData.nowpaint.resouce.Substring(6, 1));
                    body1.SetTexture("_MainTex", comeTex1);
                }
            }
            else
            {
                body.SetColor("_Color", carData.nowpaint.paintcolor);
            }

            if (wheelTexType == CarItemTexType.Texture)
            {
                var comeTex = (Texture)Resources.Load("CarTex/" + carData.nowwheel.resouce);
                wheel.SetTexture("_MainTex", comeTex);
            }
            else
            {
                wheel.SetColor("_Color", carData.nowwheel.paintcolor);
            }

            // Handling grows with upgrade level, e.g. handl 30, handlAdd 2 and nowLevel 3 give
            // steerAngle 36; maxspeed uses speed and speedAdd the same way.
            if (GetComponent<RCCCarControllerV2>() != null)
            {
                GetComponent<RCCCarControllerV2>().steerAngle = carData.handl + carData.nowLevel * carData.handlAdd;
                GetComponent<RCCCarControllerV2>().maxspeed = carData.speed + carData.nowLevel * carData.speedAdd;
            }
        }
    }

    /// <summary>
    /// Previews tempwheel only; steering and speed are not changed, and FreashPartyBusSurface puts
    /// nowwheel back.
    /// </summary>
    public void FreashPartyBusSurface_Temp_Wheel()
    {
        GDECarData carData;
        Main.Sington().GetGameDate().TryGetCustom(CarName, out carData);
        if (carData != null && wheelTexType == CarItemTexType.Texture)
        {
            var comeTex = (Texture)Resources.Load("CarTex/" + carData.tempwheel.resouce);
            wheel.SetTexture("_MainTex", comeTex);
        }
        else if (carData != null)
        {
            wheel.SetColor("_Color", carData.tempwheel.paintcolor);
        }
    }


    /// <summary>
    /// Same as the paint part of FreashPartyBusSurface, but it reads temppaint.
    /// </summary>
    public void FreashPartyBusSurface_Temp_Color()
    {
        GDECarData carData;
        Main.Sington().GetGameDate().TryGetCustom(CarName, out carData);
        if (carData != null)
        {
            if (bodyTexType == CarItemTexType.Texture)
            {
                var comeTex = (Texture)Resources.Load("CarTex/" + carData.temppaint.resouce);
                body.SetTexture("_MainTex", comeTex);

                if (isMixBodyMaterial)
                {
                    var comeTex1 = (Texture)Resources.Load("CarTex/" + carData.temppaint.resouce + "_0" + carData.temppaint.resouce.Substring(6, 1));
                    body1.SetTexture("_MainTex", comeTex1);
                }
            }
            else
            {
                body.SetColor("_Color", carData.temppaint.paintcolor);
            }
        }
    }

    /// <summary>
    /// When true, body1 also gets a texture in texture mode; color mode ignores it.
    /// </summary>
    public bool isMixBodyMaterial;
}
