/*
 * Picks one entry of weathers at random when the scene starts, applies its skybox and three
 * ambient colours to RenderSettings, and switches on the Rain object only for the Rainy type;
 * weathers must hold at least one entry.
 */
using UnityEngine;

public class WeatherSystem : MonoBehaviour
{
	/// <summary>
	/// The values are not in declaration order: Rainy is 3, so the log prints 3.
	/// </summary>
	public enum WeatherType
	{
		Sunny = 0 ,
		Cloudy = 1,
		Rainy = 3,
		Night = 2,
		ThickClouds =4
	}
	
	#region UnityEditor Members
	public GameObject Rain;
	#endregion
	
	[System.Serializable]
	public class Weather
	{
		public WeatherSystem.WeatherType weatherType;
		public Material skybox;
		public Color skyGradient;
		public Color equatorGradient;
		public Color groundGradient;
	}
	[SerializeField]
	public Weather[] weathers;
	
	void Update () {
	}
	
	public void Start () {
		int l_random = Random.Range (0,weathers.Length);
		RenderSettings.skybox = weathers[l_random].skybox;
		RenderSettings.ambientSkyColor = weathers[l_random].skyGradient;
		RenderSettings.ambientEquatorColor = weathers[l_random].equatorGradient;
		RenderSettings.ambientGroundColor = weathers[l_random].groundGradient;
		
		if (weathers[l_random].weatherType == WeatherType.Rainy)
		{
			Rain.SetActive(true);
		}
		
		Debug.Log ("Rain: " + (int) WeatherType.Rainy + " WeatherType: " + weathers[l_random].weatherType);
	}
}
