/*
 * Counts TimerVal down by one per second of scaled time with a coroutine that restarts itself.
 * Stop freezes both the count and the text. With mm_ss set, 125 shows as "02:05". When TimerVal is
 * exactly 0, Update calls level_fail_dailoug on this object's Gameplay_Script_Handler on every
 * frame while it stays 0.
 */
using UnityEngine;
using System.Collections;

public class TimeScript : MonoBehaviour
{
    public UnityEngine.UI.Text TimerText;
    public float TimerVal;
    float minutes, seconds, temp;
    public bool mm_ss; // if true Display Time like MM-SS Otherwise Simple ;
    public bool Stop;

    void Start()
    {
        TimerText.text = TimerVal.ToString();
    }

    void OnEnable()
    {
        StartCoroutine(TimeCounter());
    }

    IEnumerator TimerStart()
    {
        yield return new WaitForSeconds(3F);
        StartCoroutine(TimeCounter());
    }
    IEnumerator TimeCounter()
    {
        yield return new WaitForSeconds(1);
        if (!Stop)
        {
            TimerVal--;
        }
        if (mm_ss)
        {
            minutes = Mathf.Floor(TimerVal / 60);
             seconds = TimerVal % 60;
            if (!Stop)
                TimerText.text = string.Format("{0:00}:{1:00}", minutes, seconds);
        }
        else
        {
            
            if (!Stop)
                TimerText.text = TimerVal.ToString();
        }
        
        StartCoroutine(TimeCounter());
    }

    void Update()
    {
        if (TimerVal == 0)
        {
            gameObject.GetComponent<Gameplay_Script_Handler>().level_fail_dailoug();
        }
    }
}
