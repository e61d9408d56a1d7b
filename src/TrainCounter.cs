/*
 * Adds a kinematic Rigidbody and, while chek is true, increments the currentPoint of the
 * TrainScript on any collider tagged Player that enters.
 */
using UnityEngine;

public class TrainCounter : MonoBehaviour
{
    public static TrainCounter _instance;
    private Rigidbody rb;
    public bool chek;
    void Awake() { _instance=this; }
    void Start()
    {
        this.gameObject.AddComponent<Rigidbody>();
        rb= this.GetComponent<Rigidbody>();
        rb.isKinematic=true;
        rb.useGravity=false;
        rb.collisionDetectionMode=CollisionDetectionMode.Continuous;
    }
    void OnTriggerEnter(Collider other) 
    {
        // chek is false by default, so entries are ignored unless it is set.
        if(!chek) return;
        if(other.CompareTag("Player"))
        {
            other.gameObject.GetComponent<TrainScript>().currentPoint++;
            Debug.Log(other.gameObject.name + "  "+ other.gameObject.GetComponent<TrainScript>().currentPoint);
        }
    }
}
