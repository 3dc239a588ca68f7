/*
 * Applies weather presets to the skybox tint, the ambient sky colour, the water horizon colour,
 * the light and the rain object. 0.1 s after Awake it applies the preset named by the current
 * level's weatherSave. The GetWeather context commands copy the scene's present look into slots 0
 * to 3, and the SetWeather commands apply those slots, so weatherList needs at least four entries
 * for them.
 */
using UnityEngine;

[System.Serializable]
public class WeatherData
{
	public Color skyBoxColor;
	public Color skyColor;
	public Color waterColor;
	public Color lightColor;
	public float lightValue;
	public bool rain;
}

public class SceneChanger : MonoBehaviour {
	public Material sky;
	public GameObject rain;
	public Material water;
	public WeatherData[] weatherList;
	public Light light;
	public int nowWeaher = 0;

	void Awake()
	{
		Invoke("Init",0.1f);
	}

	void Init()
	{

		

		FreashScene();
	}

	void GetWeatherData(int index=0)
	{
		// This reads the same properties that SetWeatherData writes, so a captured preset
		// reapplies the same look.
		weatherList[index].skyBoxColor = RenderSettings.skybox.GetColor("_Tint");
		weatherList[index].skyColor = RenderSettings.ambientSkyColor;
		weatherList[index].waterColor = water.GetColor("_horizonColor");
		weatherList[index].lightColor = light.color;
		weatherList[index].lightValue = light.intensity;
	}

	void SetWeatherData(int index = 0)
	{
		RenderSettings.skybox.SetColor("_Tint", weatherList[index].skyBoxColor);
		RenderSettings.ambientSkyColor = weatherList[index].skyColor;
		water.SetColor("_horizonColor", weatherList[index].waterColor);
		light.color = weatherList[index].lightColor;
		light.intensity = weatherList[index].lightValue;

		if (weatherList[index].rain)
		{
			rain.SetActive(true);
		}
		else
		{
			rain.SetActive(false);
		}

		// nowWeaher records the last applied index. weatherSave must be a valid index into
		// weatherList.
		nowWeaher = index;
	}

	[ContextMenu("GetWeather1")]
	public void GetWeather1()
	{
		GetWeatherData(0);
	}

	[ContextMenu("GetWeather2")]
	public void GetWeather2()
	{
		GetWeatherData(1);
	}

	[ContextMenu("GetWeather3")]
	public void GetWeather3()
	{
		GetWeatherData(2);
	}

	[ContextMenu("GetWeather4")]
	public void GetWeather4()
	{
		GetWeatherData(3);
	}


	[ContextMenu("SetWeather1")]
	public void SetWeather1()
	{
		SetWeatherData(0);
	}

	[ContextMenu("SetWeather2")]
	public void SetWeather2()
	{
		SetWeatherData(1);
	}

	[ContextMenu("SetWeather3")]
	public void SetWeather3()
	{
		SetWeatherData(2);
	}

	[ContextMenu("SetWeather4")]
	public void SetWeather4()
	{
		SetWeatherData(3);
	}


	public void SetNormal()
	{
		
		// The exposure setters change only sky brightness. SetBigSnow writes to the sky field's
		// material, while the other two write to the active skybox.
		RenderSettings.skybox.SetFloat("_Exposure", 1.73f);
	}

	public void SetSmallSnow()
	{
		
		RenderSettings.skybox.SetFloat("_Exposure", 1.15f);
	}

	public void SetBigSnow()
	{
		
		sky.SetFloat("_Exposure", 0.83f);
	}

	public void FreashScene()
	{
		int nowWeather =  Main.Sington().GetNowLevelData(Main.Sington().GetUserData().nowlevel).weatherSave;

		SetWeatherData(nowWeather);
	}
}
