/*
 * On start, sets the renderer's first material slot from colors, using TruckSelected as the index
 * when it is 1 or 2 and colors[0] for any other value, so colors needs three entries.
 */
using UnityEngine;

public class truckcolor : MonoBehaviour {

	public Material[] colors;
	Material[] mats;

	// Use this for initialization
	void Start () {
		Debug.Log ("The Player Pref val is : "+PlayerPrefs.GetString("TruckSelected"));
		Renderer rend1 = GetComponent<Renderer>();
		
		if (rend1 != null){
			if(PlayerPrefs.GetInt("TruckSelected",0) == 2){
				
				// The copied materials array has to be assigned back for the change to show.
				mats = rend1.materials;
				mats[0] = colors[2];
				
				rend1.materials = mats;	
			}
			else if(PlayerPrefs.GetInt("TruckSelected") == 1){
				mats = rend1.materials;
				mats[0] = colors[1];
				
				rend1.materials = mats;	
			}
			else {
				
				mats = rend1.materials;
				mats[0] = colors[0];
				
				rend1.materials = mats;	
			}
		}


	}
}
