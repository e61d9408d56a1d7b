/*
 * Moves one coach along its own waypoint path at 35 units per second while isAIStart is true, a
 * flag that AITrainScript sets and clears each frame. A waypoint within reachDistance counts as
 * passed. The heading either snaps with LookAt or eases toward the point through Look_Obj.
 */
using UnityEngine;

public class AI_Coach : MonoBehaviour
{
    public Transform[] path;
    public bool isAIStart;
    int currentPoint;
    public Transform Look_Obj;
    float reachDistance = 7f;
    float TurnSpeed = 3;
    // Start is called before the first frame update
    void Start()
    {
        isAIStart = false;

    }

    // Update is called once per frame
    void Update()
    {

        if (!isAIStart) return;
        float distance = 0;
        if (currentPoint < path.Length)
        {
            // The distance is taken before the move. Past the end it stays 0, so currentPoint
            // keeps increasing there, but it is never used as an index.
            distance = Vector3.Distance(path[currentPoint].position, this.gameObject.transform.position);
            this.gameObject.transform.position = Vector3.MoveTowards(this.gameObject.transform.position, path[currentPoint].position, Time.deltaTime * 35);
            if (Look_Obj != null)
            {
                turnTowardPoint();
            }
            else
            {
                this.gameObject.transform.LookAt(path[currentPoint].transform);
            }

        }
        if (distance <= reachDistance)
        {
            currentPoint++;
        }

    }
    void turnTowardPoint()
    {
        Look_Obj.position = this.gameObject.transform.position;
        Look_Obj.LookAt(path[currentPoint].transform);
        transform.rotation = Quaternion.Lerp(transform.rotation, Look_Obj.rotation, Time.deltaTime * TurnSpeed);

    }
    void OnDrawGizmos()
    {
        iTween.DrawPath(path, Color.white);
    }
}
