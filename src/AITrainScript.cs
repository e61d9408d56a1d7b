/*
 * Moves an AI-driven train along a series of waypoint transforms once isAITrainStart is set, and
 * switches on the AI_Coach component of every object in Coach so each coach follows its own path.
 * Each frame the train moves toward the current waypoint and, once within reachDistance, moves on
 * to the next one. When the waypoints run out or GameManager.isGameOver is set, the coaches are
 * switched off. A self-restarting coroutine blinks the first material of Signal_Obj between
 * Sig_NEW_Matirial[0] and the entry at signal_index, which signalOnForUserTrain changes from 1 to
 * 2 while swapping the red and green light objects.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AITrainScript : MonoBehaviour
{
    /// <summary>
    /// Start sets this to the latest instance, and other scripts reach the train through it.
    /// </summary>
    public static AITrainScript instance;
    public Transform[] path;
    int currentPoint;

    public GameObject redLight;
    public GameObject greenLight;

    [HideInInspector]
    public bool isAITrainStart;

    public Transform Look_Obj;

    public GameObject[] Coach;

    public GameObject Signal_Obj;
    Material[] mats;
    public Material[] Sig_NEW_Matirial;
    /// <summary>
    /// This is the distance, in world units, at which a waypoint counts as reached.
    /// </summary>
    float reachDistance = 7f;
    float TurnSpeed = 3;
    /// <summary>
    /// This picks the material for the second half of each blink. It is 1 until
    /// signalOnForUserTrain sets it to 2, so after that Sig_NEW_Matirial needs at least three
    /// entries.
    /// </summary>
    int signal_index = 1;
    void Start()
    {
        instance = this;
        isAITrainStart = false;
        if (Signal_Obj != null)
        {
            // The materials property returns an array, and changes reach the renderer only when
            // that array is assigned back, as signalBlink does.
            mats = Signal_Obj.GetComponent<Renderer>().materials;
            StartCoroutine(signalBlink());
        }
    }
    IEnumerator signalBlink()
    {
        yield return new WaitForSeconds(.5f);
        mats[0] = Sig_NEW_Matirial[0];
        Signal_Obj.GetComponent<Renderer>().materials = mats;

        yield return new WaitForSeconds(.5f);
        mats[0] = Sig_NEW_Matirial[signal_index];
        Signal_Obj.GetComponent<Renderer>().materials = mats;
        // The coroutine starts a fresh copy of itself, so the half-second-on, half-second-off
        // blink repeats for the life of the object.
        StartCoroutine(signalBlink());
    }
    // Update is called once per frame
    void Update()
    {
        if (isAITrainStart)
        {
            for (int index = 0; index < Coach.Length; index++)
            {
                Coach[index].GetComponent<AI_Coach>().isAIStart = true;
            }
        }
        // This check runs even when the train is not started, so the coaches are turned off once
        // the last waypoint has been passed.
        if (currentPoint >= path.Length)
        {
            for (int index = 0; index < Coach.Length; index++)
                Coach[index].GetComponent<AI_Coach>().isAIStart = false;
        }
        if(GameManager.isGameOver)
        {
            isAITrainStart=false;
            for (int index = 0; index < Coach.Length; index++)
            {
                Coach[index].GetComponent<AI_Coach>().isAIStart = false;
            }
        }
        if (!isAITrainStart) return;
        float distance = 0;
        if (currentPoint < path.Length)
        {
            distance = Vector3.Distance(path[currentPoint].position, this.gameObject.transform.position);
            // Paths with fewer than five waypoints move at 75 units per second, longer ones at 35.
            // For example, a three-point path covers 2.5 units in a 1/30 s frame.
            if (path.Length < 5)
            {
                this.gameObject.transform.position = Vector3.MoveTowards(this.gameObject.transform.position, path[currentPoint].position, Time.deltaTime * 75);
            }
            else
            {
                this.gameObject.transform.position = Vector3.MoveTowards(this.gameObject.transform.position, path[currentPoint].position, Time.deltaTime * 35);
            }

            if (Look_Obj != null)
            {
                turnTowardPoint();
            }
            else
            {
                this.gameObject.transform.LookAt(path[currentPoint].transform);
            }

        }
        // The distance is measured before the move. Past the last waypoint it stays 0, so
        // currentPoint keeps rising every frame, but it is then only compared and never used as an
        // index.
        if (distance <= reachDistance)
        {
            currentPoint++;
        }
    }

    public void signalOnForUserTrain()
    {
        signal_index = 2;
        Debug.Log("Green_Light");
        if (redLight != null)
        {
            redLight.SetActive(false);
        }
        if (greenLight)
        {
            greenLight.SetActive(true);
        }
    }
    void turnTowardPoint()
    {
        Look_Obj.position = this.gameObject.transform.position;
        Look_Obj.LookAt(path[currentPoint].transform);
        // Look_Obj is placed on the train and aimed at the waypoint only to supply a target
        // rotation. Lerp with deltaTime times 3 covers a fraction of the remaining angle each
        // frame, so the turn eases in rather than snapping.
        transform.rotation = Quaternion.Lerp(transform.rotation, Look_Obj.rotation, Time.deltaTime * TurnSpeed);

    }
    void OnDrawGizmos()
    {
        // This draws the waypoints as a line in the editor through iTween.
        iTween.DrawPath(path, Color.white);
    }
}
