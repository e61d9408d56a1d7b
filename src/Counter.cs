/*
 * Keeps two countdowns in PlayerPrefs, FREECOIN_ENABLE_TIME and FREECOIN_ENABLE_TIME_2. The public
 * disable methods start them at 1800 and 300 seconds, and self-restarting coroutines lower each by
 * one every second. The static fields hold the values read at start and after catch-up. On quit
 * the current time is saved in EXIT_TIME and FOUCUS_SSS is set to 1. The first Update that sees
 * that flag subtracts the seconds spent away from both countdowns and resumes any that are still
 * positive.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Counter : MonoBehaviour
{
     public static float timeLeft_Tap10X,FreeCoin_Time;
     System.DateTime CurrentDate;
    // Start is called before the first frame update
    void Start()
    {
    // This runs on first launch only: PlayerPrefs returns 0 for a missing key, so the keys are
    // seeded once and marked as set.
    if(PlayerPrefs.GetInt("One_Time_SET")==0)
    {
               PlayerPrefs.SetFloat("FREECOIN_ENABLE_TIME",0);
        PlayerPrefs.SetInt("FOUCUS_SSS",0);
        PlayerPrefs.SetInt("One_Time_SET",1);

    }
    timeLeft_Tap10X = PlayerPrefs.GetFloat("FREECOIN_ENABLE_TIME");
    FreeCoin_Time=PlayerPrefs.GetFloat("FREECOIN_ENABLE_TIME_2");
    // FOUCUS_SSS equal to 1 means an exit time is pending. Start then leaves resuming to Update,
    // which first subtracts the time spent away.
    if (PlayerPrefs.GetInt("FOUCUS_SSS") == 0)
    {
            if (PlayerPrefs.GetFloat("FREECOIN_ENABLE_TIME") > 0)
            {
            StopCoroutine(Coin_WaitDelay());
                StartCoroutine(Coin_WaitDelay());
            }
            else
            {StopCoroutine(Coin_WaitDelay());
                PlayerPrefs.SetFloat("FREECOIN_ENABLE_TIME", 0);
            }
            
            if (PlayerPrefs.GetFloat("FREECOIN_ENABLE_TIME_2") > 0)
            {
                StopCoroutine(FREE_Coin_WaitDelay_5Min());
                StartCoroutine(FREE_Coin_WaitDelay_5Min());
            }
            else
            {
                StopCoroutine(FREE_Coin_WaitDelay_5Min());
                PlayerPrefs.SetFloat("FREECOIN_ENABLE_TIME_2", 0);
            }
            
            
    }

    }
    // Update is called once per frame
    void Update()
    {
        if (PlayerPrefs.GetInt("FOUCUS_SSS") == 1)
        {
            PlayerPrefs.SetInt("FOUCUS_SSS", 0);

            CurrentDate=System.DateTime.Now;
            // EXIT_TIME holds DateTime.ToBinary written as a decimal string by OnApplicationQuit.
            long exitTimeBinary = System.Convert.ToInt64(PlayerPrefs.GetString("EXIT_TIME"));
            System.DateTime oldTime = System.DateTime.FromBinary(exitTimeBinary);
            System.TimeSpan TimePast = CurrentDate.Subtract(oldTime);
            float secTime=(float)TimePast.TotalSeconds;
            float minTime=(float)TimePast.TotalMinutes;
            if(timeLeft_Tap10X>0)
            {
                
                // Only whole seconds spent away are subtracted. For example, 1800 left and 125.7 s
                // away gives 1800 minus 125, which is 1675, and ticking resumes from there. With
                // 2000 s away the result is -200, which is then stored as 0.
                PlayerPrefs.SetFloat("FREECOIN_ENABLE_TIME",(timeLeft_Tap10X-(int)secTime));
                timeLeft_Tap10X = PlayerPrefs.GetFloat("FREECOIN_ENABLE_TIME");
                if(timeLeft_Tap10X>0)
                {
                    FreeCoin_Wait_Enable();
                }
                else
                {
                    PlayerPrefs.SetFloat("FREECOIN_ENABLE_TIME",0);

                }
                
            }
            if(FreeCoin_Time>0)
            {
               
                PlayerPrefs.SetFloat("FREECOIN_ENABLE_TIME_2",(FreeCoin_Time-(int)secTime));
                FreeCoin_Time = PlayerPrefs.GetFloat("FREECOIN_ENABLE_TIME_2");
                if(FreeCoin_Time>0)
                {
                    FreeCoin_Wait_Enable_5min();
                }
                else
                {
                    PlayerPrefs.SetFloat("FREECOIN_ENABLE_TIME_2",0);

                }
                
            }
            Debug.Log("Sec Diff : " + secTime);
            Debug.Log("Min Diff : " + minTime);
        }
    }
    public void FreeCoin_Disable()
    {

        StopCoroutine(Coin_WaitDelay());
        StartCoroutine(Coin_WaitDelay());
        // The full 1800 seconds is set here. The coroutine started just before reads the key only
        // after its first one-second wait, so it sees this value.
        PlayerPrefs.SetFloat("FREECOIN_ENABLE_TIME", 1800);

    }
    void FreeCoin_Wait_Enable()
    {
        StopCoroutine(Coin_WaitDelay());
        StartCoroutine(Coin_WaitDelay());
        
        // This writes back the already reduced static value, the same number Update has just
        // stored.
        PlayerPrefs.SetFloat("FREECOIN_ENABLE_TIME",timeLeft_Tap10X );
    }
    IEnumerator Coin_WaitDelay()
    {
        // After each second the stored value is lowered by one and a new copy is started, which
        // gives a one-second tick until the value reaches 0 or below.
        yield return new WaitForSeconds(1);
        if (PlayerPrefs.GetFloat("FREECOIN_ENABLE_TIME") <= 0)
        {
          StopCoroutine(Coin_WaitDelay());
        }
        else
        {
            PlayerPrefs.SetFloat("FREECOIN_ENABLE_TIME", PlayerPrefs.GetFloat("FREECOIN_ENABLE_TIME") - 1);
            StartCoroutine(Coin_WaitDelay());
        }
    }
    public void FreeCoin_Disable_5_Min()
    {

        StopCoroutine(FREE_Coin_WaitDelay_5Min());
        StartCoroutine(FREE_Coin_WaitDelay_5Min());
        // This is the same pattern for the second countdown, starting at 300 seconds.
        PlayerPrefs.SetFloat("FREECOIN_ENABLE_TIME_2", 300);

    }
    void FreeCoin_Wait_Enable_5min()
    {
        StopCoroutine(FREE_Coin_WaitDelay_5Min());
        StartCoroutine(FREE_Coin_WaitDelay_5Min());
        PlayerPrefs.SetFloat("FREECOIN_ENABLE_TIME_2",FreeCoin_Time );
    }
    IEnumerator FREE_Coin_WaitDelay_5Min()
    {
        yield return new WaitForSeconds(1);
        if (PlayerPrefs.GetFloat("FREECOIN_ENABLE_TIME_2") <= 0)
        {
            StopCoroutine(FREE_Coin_WaitDelay_5Min());
        }
        else
        {
            PlayerPrefs.SetFloat("FREECOIN_ENABLE_TIME_2", PlayerPrefs.GetFloat("FREECOIN_ENABLE_TIME_2") - 1);
            StartCoroutine(FREE_Coin_WaitDelay_5Min());
        }
    }
    private void OnApplicationQuit()
    {
        // Both branches set the flag to 1, but the exit time is saved only when no earlier one is
        // still pending.
        if (PlayerPrefs.GetInt("FOUCUS_SSS") == 0)
        {
            PlayerPrefs.SetString("EXIT_TIME", System.DateTime.Now.ToBinary().ToString());
            PlayerPrefs.SetInt("FOUCUS_SSS", 1);
        }
        else
        {
            PlayerPrefs.SetInt("FOUCUS_SSS", 1);
        }
    }
}
