/*
 * On start, sets the renderer's second material slot to colors[TruckSelected] when that value is 1
 * or 2, or to colors[0] otherwise.
 */
using UnityEngine;

public class front_BodyColorChange : MonoBehaviour {

	public Material[] colors;
	Material[] mats;

	// Use this for initialization
	void Start () {
		 
		Renderer rend1 = GetComponent<Renderer>();


		if (rend1 != null){
			if(PlayerPrefs.GetInt("TruckSelected") == 2){
				
				// materials returns a copy, so the edited array must be assigned back.
				mats = rend1.materials;
				mats[1] = colors[2];
				
				rend1.materials = mats;	
			}
			else if(PlayerPrefs.GetInt("TruckSelected") == 1){
				mats = rend1.materials;
				mats[1] = colors[1];
				
				rend1.materials = mats;	
			}
			else {
				
				mats = rend1.materials;
				mats[1] = colors[0];
				
				rend1.materials = mats;	
			}
		}

	
	}
}
