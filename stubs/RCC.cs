// Small working replacement of the asset-store package Realistic Car Controller (RCC_Camera,
// RCC_CarControllerV3), with only the members that the scripts call: the camera follows the car that it
// is given; ResetCar puts the car back on its wheels with its heading kept. No driving physics.
using UnityEngine;

public class RCC_Camera : MonoBehaviour
{
    public GameObject playerCar;
    public Vector3 offset = new Vector3(0f, 3f, -8f);

    public void SetPlayerCar(GameObject car) => playerCar = car;

    void Update()
    {
        if (playerCar) transform.position = playerCar.transform.position + offset;
    }
}

public class RCC_CarControllerV3 : MonoBehaviour
{
    public void ResetCar()
    {
        transform.eulerAngles = new Vector3(0f, transform.eulerAngles.y, 0f);
        Debug.Log("RCC: " + name + " reset");
    }
}
