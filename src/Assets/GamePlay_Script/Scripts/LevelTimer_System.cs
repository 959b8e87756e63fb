/*
 * Starts turning a directional light about its X axis once callDay_lightSystem's delay has passed.
 * Each frame the light's intensity steps up until X reaches about 90 degrees; after that,
 * toggle_sunlight stays set and intensity steps down every frame.
 */
using System.Collections;
using UnityEngine;


public class LevelTimer_System : MonoBehaviour
{

    public  GameObject directionalLight;

    public float directionalLight_Rotation_TimingLevel;

    public float dividingFactor;

    public float factor_ForIntensity;

    public bool limitTill_now;

    public bool toggle_sunlight;

    private void Awake()
    {
    }

    private void Start()
    {
    }

    private void Update()
    {
        if (this.limitTill_now)
        {
            if ((this.directionalLight.transform.eulerAngles.x < 90f) &&!this.toggle_sunlight)
            {
                this.directionalLight.GetComponent<Light>().intensity += this.factor_ForIntensity;
            }
            else
            {
                this.directionalLight.GetComponent<Light>().intensity -= this.factor_ForIntensity;
            }
            this.directionalLight.transform.Rotate(Time.deltaTime / this.dividingFactor, 0f, 0f);
            // Sets the flag once X is within one frame's rotation step of 90. For example,
            // dividingFactor 2 at 60 fps gives a tolerance of about 0.0083 degrees.
            if (Mathf.Abs(this.directionalLight.transform.eulerAngles.x - 90f) <= Time.deltaTime / this.dividingFactor)
            {
                this.toggle_sunlight = true;
            }
        }
    }

    public void callDay_lightSystem()
    {
        StartCoroutine(this.levelTiming_System());
    }

    private IEnumerator levelTiming_System()
    {
        // The delay is in scaled seconds, so pausing the game also stretches it.
        yield return new WaitForSeconds(this.directionalLight_Rotation_TimingLevel);
        this.limitTill_now = true;
    }
}
