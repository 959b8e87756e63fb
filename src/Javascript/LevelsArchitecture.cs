/*
 * Chooses the player vehicle and parking sequence from the level number saved in PlayerPrefs, then
 * moves the player through a list of parking targets. Awake reads the level and starts CutScene,
 * which hides the gameplay buttons, waits for the cut scene on some levels, and then calls
 * ActualScene. ActualScene picks one of four activation methods; each sets
 * GameConstants.vehicleNo, places that vehicle at truckspawn, shows the first parking object and
 * starts simplestart to bring back the controls. Parking_Done moves Counter through ParkingObjects
 * and, on some levels, swaps to a trailer truck, a tank truck or a helicopter.
 * GameConstants.vehicleNo is the shared index into vehicle that the camera setup and ResetVehicle
 * both read.
 */
using UnityEngine;
using System.Collections;

public class LevelsArchitecture : MonoBehaviour
{
	/// <summary>
	/// Copied into the TimeScript on GamePlayScript when Start runs.
	/// </summary>
	public float timerval;
	public GameObject Truck;
	public GameObject jeep;
	public GameObject DummyTruck;
	/// <summary>
	/// Indexed by GameConstants.vehicleNo: TruckActive uses 0, JeepActive 1, TrailerTruck 2,
	/// TankActive 3, and both tank-truck methods 4, so at least five entries are needed.
	/// </summary>
	public GameObject[] vehicle;
	public GameObject HelicopterSpawnPos;
	public GameObject HeliModal;
	public GameObject HelicopterData;
	public GameObject DummyHeli;
	public GameObject Helicopter;
	public GameObject HeliSound;
	public GameObject Helicontrol;
	public GameObject Rcccontrol;
	public GameObject HeliArrow;
	public GameObject GamePlayScript;
	public GameObject[] GpButtons;
	public GameObject RcMainCam;
	/// <summary>
	/// Index of the next parking object to reveal. It starts at 1 because the activation methods
	/// show ParkingObjects[0] and Start aims the arrow at it.
	/// </summary>
	public int Counter = 1;
	public int Total_Parkings;
	public GameObject[] ParkingObjects;
	/// <summary>
	/// Sent to the in-game objective dialog on each parking that is not the last.
	/// </summary>
	public string middleparking;
	public Transform truckspawn;
	public Transform trailertruckspawn;
	public GameObject arrow;
	public GameObject startCameraAnim;
	public GameObject resetButton;
	public GameObject SceneStart;
	public GameObject cutScene;
	public float cutSceneDelay;
	public int selectedLevel_Prefs;

	void Awake ()
	{
		// Falls back to level 1 when the key has never been saved.
		selectedLevel_Prefs = PlayerPrefs.GetInt ("Selected_level", 1);
		StartCoroutine (CutScene ());
	}

	public void ActualScene ()
	{
		// Example: level 5 runs TankActive (vehicle 3), level 21 runs TankTruckActive (vehicle 4),
		// and level 2 or any unlisted number runs JeepActive (vehicle 1).
		if (selectedLevel_Prefs == 1 || selectedLevel_Prefs == 8 || selectedLevel_Prefs == 12 || selectedLevel_Prefs == 15 || selectedLevel_Prefs == 16 || selectedLevel_Prefs == 24) {
			TruckActive ();
		} else if (selectedLevel_Prefs == 5 || selectedLevel_Prefs == 17 || selectedLevel_Prefs == 20) {
			TankActive ();
		} else if (selectedLevel_Prefs == 21) {
			TankTruckActive ();
		} else {
			JeepActive ();
		}
	}

	IEnumerator CutScene ()
	{
		ButtonsDeActive ();

		// Only these levels wait out the cut scene. For any other level the coroutine reaches
		// ActualScene without yielding, so the vehicle is set up during Awake itself.
		if (selectedLevel_Prefs == 1 || selectedLevel_Prefs == 2 || selectedLevel_Prefs == 3 || selectedLevel_Prefs == 25) {
			yield return new WaitForSeconds (cutSceneDelay);
			cutScene.SetActive (false);
			SceneStart.SetActive (true);
		}

		ActualScene ();
	}

	IEnumerator simplestart ()
	{
		
		// The RCC controls and buttons appear about 3 seconds after activation, the same delay
		// CameraAnim uses before it hands the camera to the jeep or tank.
		yield return new WaitForSeconds (2f);
		GamePlayScript.GetComponent<Gameplay_Script_Handler> ().display_objective_dailoug ();
		yield return new WaitForSeconds (1f);
		Rcccontrol.SetActive (true);
		ButtonsActive ();
	}

	void Start ()
	{
		GamePlayScript.GetComponent<TimeScript> ().TimerVal = timerval;
		// The arrow starts on the first parking object. Parking_Done later points HeliArrow, not
		// this arrow, at each new target.
		arrow.GetComponent<Arrowm> ().target = ParkingObjects [0].transform;
		Debug.Log ("killer  LevelArchiteture--字体是：" + this.middleparking);
	}

	IEnumerator GameComplete ()
	{
		ButtonsDeActive ();
		yield return new WaitForSeconds (1f);
		GamePlayScript.GetComponent<Gameplay_Script_Handler> ().level_complete_dailoug ();
	}

	/// <summary>
	/// When last is true, only the completion dialog runs. Otherwise the next parking object is
	/// shown and Counter advances; for example, the first call reveals index 1 and leaves Counter
	/// at 2. Each non-last call needs Counter below ParkingObjects.Length.
	/// </summary>
	public void Parking_Done (bool last)
	{
		if (last) {
			StartCoroutine ("GameComplete");
		} else {
			GamePlayScript.GetComponent<Gameplay_Script_Handler> ().display_objective_dailoug_InGame (middleparking);
			ParkingObjects [Counter].SetActive (true);
			HeliArrow.GetComponent<LookAtTargetController> ().Target = ParkingObjects [Counter].transform;
			Counter++;

			// These levels keep the same vehicle. The others go to ParkVehicleInTruck, which acts
			// only for the levels in its own lists; levels such as 12, 16 and 21 get only the
			// reset button hidden there.
			if (selectedLevel_Prefs == 1 || selectedLevel_Prefs == 2 || selectedLevel_Prefs == 8 || selectedLevel_Prefs == 9 || selectedLevel_Prefs == 11 || selectedLevel_Prefs == 15 || selectedLevel_Prefs == 18 || selectedLevel_Prefs == 23 || selectedLevel_Prefs == 24) {
				Debug.Log ("single parking");
			} else {
				StartCoroutine (ParkVehicleInTruck ());
			}
		}
	}

	IEnumerator ParkVehicleInTruck ()
	{
		// On trailer levels the dummy truck is hidden and the player switches to vehicle 2 at
		// trailertruckspawn.
		if (selectedLevel_Prefs == 4 || selectedLevel_Prefs == 7 || selectedLevel_Prefs == 13 || selectedLevel_Prefs == 22) {
			DummyTruck.SetActive (false);
			TrailerTruck ();
		}

		if (selectedLevel_Prefs == 5 || selectedLevel_Prefs == 17 || selectedLevel_Prefs == 20) {
			DummyTruck.SetActive (false);
			TankTruckActiveMiddle ();
		}

		// On helicopter levels, after a one-second pause, the jeep and dummy helicopter are hidden
		// and HeliModal moves to the spawn point. Control then passes from the RCC controls and
		// camera to the helicopter controls.
		if (selectedLevel_Prefs == 3 || selectedLevel_Prefs == 6 || selectedLevel_Prefs == 10 || selectedLevel_Prefs == 14 || selectedLevel_Prefs == 19 || selectedLevel_Prefs == 25) {
			yield return new WaitForSeconds (1f);
			jeep.SetActive (false);
			DummyHeli.SetActive (false);
			HelicopterData.SetActive (true);
			HeliModal.transform.position = HelicopterSpawnPos.transform.position;
			HeliModal.transform.rotation = HelicopterSpawnPos.transform.rotation;
			Helicontrol.SetActive (true);
			Rcccontrol.SetActive (false);
			RcMainCam.SetActive (false);
			Helicopter.gameObject.transform.GetChild (0).gameObject.SetActive (true);
		}
		// For helicopter levels this runs only after the one-second wait.
		resetButton.SetActive (false);
	}

	public void ButtonsActive ()
	{
		for (int i = 0; i < GpButtons.Length; i++) {
			GpButtons [i].SetActive (true);
		}
	}

	public void ButtonsDeActive ()
	{
		for (int i = 0; i < GpButtons.Length; i++) {
			GpButtons [i].SetActive (false);
		}
	}

	IEnumerator CameraAnim ()
	{

		yield return new WaitForSeconds (3);
		// After 3 seconds the vehicle's eighth child is switched off and the RCC camera takes over
		// that vehicle.
		vehicle [GameConstants.vehicleNo].gameObject.transform.GetChild (7).gameObject.SetActive (false);
		RcMainCam.SetActive (true);
		RcMainCam.GetComponent<RCC_Camera> ().SetPlayerCar (vehicle [GameConstants.vehicleNo]);
		// A graphics memory of 256 MB or less gives a far clip plane of 250; more than 257 MB
		// gives 500.
		if (SystemInfo.graphicsMemorySize <= 256) {
			RcMainCam.transform.GetChild (0).GetChild (0).GetComponent<Camera> ().farClipPlane = 250.0f;
		} else if (SystemInfo.graphicsMemorySize > 257) {
			RcMainCam.transform.GetChild (0).GetChild (0).GetComponent<Camera> ().farClipPlane = 500.0f;
		}
	}

	public void ResetVehicle ()
	{
		// Resets whichever vehicle vehicleNo currently points to, so it follows any mid-level
		// vehicle swap.
		vehicle [GameConstants.vehicleNo].GetComponent<RCC_CarControllerV3> ().ResetCar ();
	}

	public void TruckActive ()
	{
		GameConstants.vehicleNo = 0;
		vehicle [GameConstants.vehicleNo].SetActive (true);
		vehicle [GameConstants.vehicleNo].transform.position = truckspawn.position;
		vehicle [GameConstants.vehicleNo].transform.eulerAngles = truckspawn.transform.eulerAngles;
		ParkingObjects [0].SetActive (true);
		// Unlike JeepActive and TankActive, the truck gets the camera at once, with no CameraAnim
		// delay.
		RcMainCam.SetActive (true);
		RcMainCam.GetComponent<RCC_Camera> ().SetPlayerCar (vehicle [GameConstants.vehicleNo]);
		if (SystemInfo.graphicsMemorySize <= 256) {
			RcMainCam.transform.GetChild (0).GetChild (0).GetComponent<Camera> ().farClipPlane = 250.0f;
		} else if (SystemInfo.graphicsMemorySize > 257) {
			RcMainCam.transform.GetChild (0).GetChild (0).GetComponent<Camera> ().farClipPlane = 500.0f;
		}
		StartCoroutine ("simplestart");
	}

	public void JeepActive ()
	{
		GameConstants.vehicleNo = 1;
		vehicle [GameConstants.vehicleNo].SetActive (true);
		vehicle [GameConstants.vehicleNo].transform.position = truckspawn.position;
		vehicle [GameConstants.vehicleNo].transform.eulerAngles = truckspawn.transform.eulerAngles;
		ParkingObjects [0].SetActive (true);
		StartCoroutine (CameraAnim ());
		StartCoroutine ("simplestart");

	}

	public void TankActive ()
	{
		GameConstants.vehicleNo = 3;
		vehicle [GameConstants.vehicleNo].SetActive (true);
		vehicle [GameConstants.vehicleNo].transform.position = truckspawn.position;
		vehicle [GameConstants.vehicleNo].transform.eulerAngles = truckspawn.transform.eulerAngles;
		ParkingObjects [0].SetActive (true);
		StartCoroutine (CameraAnim ());
		StartCoroutine ("simplestart");

	}

	public void TankTruckActive ()
	{
		GameConstants.vehicleNo = 4;
		vehicle [GameConstants.vehicleNo].SetActive (true);
		vehicle [GameConstants.vehicleNo].transform.position = truckspawn.position;
		vehicle [GameConstants.vehicleNo].transform.eulerAngles = truckspawn.transform.eulerAngles;
		ParkingObjects [0].SetActive (true);
		RcMainCam.SetActive (true);
		RcMainCam.GetComponent<RCC_Camera> ().SetPlayerCar (vehicle [GameConstants.vehicleNo]);
		if (SystemInfo.graphicsMemorySize <= 256) {
			RcMainCam.transform.GetChild (0).GetChild (0).GetComponent<Camera> ().farClipPlane = 250.0f;
		} else if (SystemInfo.graphicsMemorySize > 257) {
			RcMainCam.transform.GetChild (0).GetChild (0).GetComponent<Camera> ().farClipPlane = 500.0f;
		}
		StartCoroutine ("simplestart");

	}

	public void TankTruckActiveMiddle ()
	{

		// The old vehicle is hidden before the index changes; after the change only the new
		// vehicle can be reached through vehicleNo.
		vehicle [GameConstants.vehicleNo].SetActive (false);
		GameConstants.vehicleNo = 4;
		vehicle [GameConstants.vehicleNo].SetActive (true);
		vehicle [GameConstants.vehicleNo].transform.position = trailertruckspawn.position;
		vehicle [GameConstants.vehicleNo].transform.eulerAngles = trailertruckspawn.transform.eulerAngles;
		// Turning off kinematic mode lets physics drive the tank truck from this point on.
		vehicle [GameConstants.vehicleNo].GetComponent<Rigidbody> ().isKinematic = false;
		RcMainCam.SetActive (true);
		RcMainCam.GetComponent<RCC_Camera> ().SetPlayerCar (vehicle [GameConstants.vehicleNo]);
		if (SystemInfo.graphicsMemorySize <= 256) {
			RcMainCam.transform.GetChild (0).GetChild (0).GetComponent<Camera> ().farClipPlane = 250.0f;
		} else if (SystemInfo.graphicsMemorySize > 257) {
			RcMainCam.transform.GetChild (0).GetChild (0).GetComponent<Camera> ().farClipPlane = 500.0f;
		}
	}

	public void TrailerTruck ()
	{

		// Same swap pattern as TankTruckActiveMiddle, but RcMainCam is not activated here, so it
		// must already be active.
		vehicle [GameConstants.vehicleNo].SetActive (false);
		GameConstants.vehicleNo = 2;
		vehicle [GameConstants.vehicleNo].SetActive (true);
		vehicle [GameConstants.vehicleNo].transform.position = trailertruckspawn.position;
		vehicle [GameConstants.vehicleNo].transform.eulerAngles = trailertruckspawn.transform.eulerAngles;
		RcMainCam.GetComponent<RCC_Camera> ().SetPlayerCar (vehicle [GameConstants.vehicleNo]);
		if (SystemInfo.graphicsMemorySize <= 256) {
			RcMainCam.transform.GetChild (0).GetChild (0).GetComponent<Camera> ().farClipPlane = 250.0f;
		} else if (SystemInfo.graphicsMemorySize > 257) {
			RcMainCam.transform.GetChild (0).GetChild (0).GetComponent<Camera> ().farClipPlane = 500.0f;
		}
	}
}
