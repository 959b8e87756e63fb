/*
 * Tilts on-screen car control objects with iTween. Each down handler rotates its target to a fixed
 * angle over one second, and the matching up handler turns that axis back to 0, giving paired
 * press and release animations.
 */
using UnityEngine;

public class carcontrolbuttonsanim : MonoBehaviour {
	
	
	public void racedown(GameObject racebutton){
		iTween.RotateTo(racebutton , iTween.Hash("x" , 45f , "time" , 1f));
	}
	public void raceup(GameObject raceup)	{
		iTween.RotateTo(raceup , iTween.Hash("x" , 0f , "time" , 1f));
	}
	
	public void breakdown(GameObject racebutton){
		iTween.RotateTo(racebutton , iTween.Hash("x" , 30f , "time" , 1f));

	}
	public void breakup(GameObject raceup)	{
		iTween.RotateTo(raceup , iTween.Hash("x" , 0f , "time" , 1f));

	}
	
	public void leftbuttondown(GameObject leftbutton){
		iTween.RotateTo(leftbutton , iTween.Hash("y" , 45f , "time" , 1f));

	}
	
	public void leftbuttonup(GameObject leftbutton){
		iTween.RotateTo(leftbutton , iTween.Hash("y" , 0f , "time" , 1f));

	}
	
	public void rightbuttondown(GameObject rightbutton){
		iTween.RotateTo(rightbutton , iTween.Hash("y" , -45f , "time" , 1f));

	}
	
	public void rightbuttonup(GameObject rightbutton){
		iTween.RotateTo(rightbutton , iTween.Hash("y" , 0f , "time" , 1f));

	}
	
	public AudioSource HandBrakeSound;
	
	/// <summary>
	/// Also plays the handbrake sound, and tilts on z rather than on x or y.
	/// </summary>
	public void handbrakedown(GameObject rightbutton){
		HandBrakeSound.Play();
		iTween.RotateTo(rightbutton , iTween.Hash("z" , -15f , "time" , 1f));

	}
	
	public void handbrakeup(GameObject rightbutton){
		iTween.RotateTo(rightbutton , iTween.Hash("z" , 0f , "time" , 1f));

	}
	
	/// <summary>
	/// RotateFrom starts the object at z = 90 and turns it back to its current rotation over one
	/// second.
	/// </summary>
	public void allbutton(GameObject rightbutton){
		iTween.RotateFrom(rightbutton , iTween.Hash("z" , 90f , "time" , 1f));

	}
	
}
