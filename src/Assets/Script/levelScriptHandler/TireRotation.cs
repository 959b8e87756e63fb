/*
 * Spins the wheel mesh about its local X axis each frame; rpm / 60 * 360 gives degrees per second,
 * so 150 gives 900°/s. While OnWayPoint is set it uses the fixed SpeedOfTireRot; otherwise it uses
 * the WheelCollider's rpm.
 */
using UnityEngine;

public class TireRotation : MonoBehaviour {

    public WheelCollider Wheel;
    public float SpeedOfTireRot = 150;
    public bool OnWayPoint;
	// Use this for initialization
	void Start () {
    }

    public void StopWayPoint()
    {
        OnWayPoint = false;
    }
	// Update is called once per frame
	void Update () {
        
        if (OnWayPoint)
        {
            transform.Rotate(SpeedOfTireRot / 60 * 360 * Time.deltaTime, 0, 0);
        }
            else
        transform.Rotate((Wheel.rpm/ 60 ) * 360 * Time.deltaTime, 0, 0);
    }
}
