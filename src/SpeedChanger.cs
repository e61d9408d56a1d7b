/*
 * Holds speed limits per section in parallel arrays and publishes the current and next pairs to
 * GameManager's static limits. Each time a collider tagged speedChanger leaves the trigger, it
 * steps one section forward. It then ignores further exits for three seconds, so one passage
 * counts only once.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class SpeedChanger : MonoBehaviour
{
    int index;
    public int[] Speed_MIN_VAL;
    public int[] Speed_MAX_VAL;
    bool once = true;
    // Start is called before the first frame update
    void Start()
    {
        initSettings();
        index = 0;
        once = true;
        // Each array needs at least two entries: index 0 is the current section and index 1 the
        // next one.
        GameManager.NXT_speedLimit_Min = Speed_MIN_VAL[1];
        GameManager.NXT_speedLimit=Speed_MAX_VAL[1];
        GameManager.speedLimit_Min = Speed_MIN_VAL[0];
        GameManager.speedLimit=Speed_MAX_VAL[0];

    }
    void initSettings()
    {
        BoxCollider boxCollider = this.gameObject.AddComponent<BoxCollider>();
        boxCollider.isTrigger = true;
        Rigidbody rb = this.gameObject.AddComponent<Rigidbody>();
        rb.isKinematic = true;
        rb.useGravity = false;
        rb.collisionDetectionMode = CollisionDetectionMode.Continuous;
    }
    IEnumerator waitThenRearm()
    {
        yield return new WaitForSeconds(3);
        once = true;
        StopCoroutine(waitThenRearm());
    }
    void OnTriggerExit(Collider other)
    {
        if (other.CompareTag("speedChanger") && once)
        {
            once = false;
            // Reads index+1 after increment, so stepping stops when the next pair is the last one.
            if (index < Speed_MIN_VAL.Length - 2)
            {
                // For example, with 4 entries index goes from 0 to 1 to 2, then stays at 2 with
                // entry 3 as the next section.
                index++;
                GameManager.NXT_speedLimit_Min = Speed_MIN_VAL[index + 1];
                GameManager.NXT_speedLimit = Speed_MAX_VAL[index + 1];
                GameManager.speedLimit_Min = Speed_MIN_VAL[index];
                GameManager.speedLimit = Speed_MAX_VAL[index];
                Debug.Log("Speed Change : " + index);
            }
            // The three-second rearm also runs once the last section has been reached.
            StartCoroutine(waitThenRearm());
        }
    }
}
