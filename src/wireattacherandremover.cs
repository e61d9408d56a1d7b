/*
 * Invisible trigger that alternately detaches and reattaches Wire.instance.Train_Wires when a
 * Checker-tagged collider enters. On detach it records the wires' local position and rotation in
 * Wire and unparents them. On reattach it parents them under the parent of Wire's object and
 * restores that pose. Start reads Wire.instance, which Wire sets in Awake.
 */
using UnityEngine;

[RequireComponent(typeof(Rigidbody))]
public class wireattacherandremover : MonoBehaviour
{
    public static wireattacherandremover _instance;
    Rigidbody rb;
    BoxCollider _boxCollider;
    public bool togglerx=true;
    void Awake() { _instance=this; }
    void Start()
    {
        Wire.instance.lastpos=Wire.instance.Train_Wires.transform.localPosition;
        Wire.instance.lastrot=Wire.instance.Train_Wires.transform.localRotation;
        rb=this.GetComponent<Rigidbody>();
        rigidbodysetting();
        BoxCollider boxCollider= this.gameObject.AddComponent<BoxCollider>();
        boxCollider.isTrigger=true;
        _boxCollider=this.GetComponent<BoxCollider>();
        // The collider is sized after being added: 5 wide, 0.1 high and 0.6 deep in local units.
        _boxCollider.size=new Vector3(5,.1f,.6f);
        this.gameObject.GetComponent<MeshRenderer>().enabled=false;

    }
    void rigidbodysetting()
    {
        rb.isKinematic=true;
        rb.useGravity=false;
        rb.collisionDetectionMode=CollisionDetectionMode.ContinuousDynamic;
    }
    private void OnTriggerEnter(Collider other) {
        if(other.CompareTag("Checker"))
            {
                if(togglerx == true)
                {
                    Wire.instance.lastpos=Wire.instance.Train_Wires.transform.localPosition;
                    Wire.instance.lastrot=Wire.instance.Train_Wires.transform.localRotation;
                    // SetParent with null keeps the world position, so the wires stay where they
                    // are in the scene.
                    Wire.instance.Train_Wires.transform.SetParent(null);
                }
               else{
                        Wire.instance.Train_Wires.transform.SetParent(Wire.instance.transform.parent);
                        // The local pose is restored after reparenting because SetParent keeps the
                        // world pose, which would otherwise leave the wires offset.
                        Wire.instance.Train_Wires.transform.localPosition=Wire.instance.lastpos;
                        Wire.instance.Train_Wires.transform.localRotation=Wire.instance.lastrot;
                    }
                    togglerx=!togglerx;
            }
    }
}
