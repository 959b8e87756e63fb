/*
 * On Start, replaces material slot 4 of this renderer with colors[2] when "TruckSelected" is 2 and
 * colors[1] when it is 1. The renderer needs at least five material slots.
 */
using UnityEngine;

public class SideBarColorChange : MonoBehaviour {

    public Material[] colors;
    Material[] mats;
    // Use this for initialization
    void Start()
    {
        Renderer renderer= GetComponent<Renderer>();
        if (renderer != null)
        {
            if (PlayerPrefs.GetInt("TruckSelected", 0) == 2)
            {
                mats = renderer.materials;
                mats[4] = colors[2];
                Debug.Log("truck 1");
                // renderer.materials returns a copy, so the edited array must be assigned back to
                // take effect.
                renderer.materials = mats;
            }
            else if(PlayerPrefs.GetInt("TruckSelected", 0) == 1)
            {
                mats = renderer.materials;
                mats[4] = colors[1];
                Debug.Log("truck 2");
                renderer.materials = mats;
            }

            else
            {
                mats = renderer.materials;
                mats[4] = colors[0];
            }
        }

    }

}
