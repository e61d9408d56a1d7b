/*
 * Adds a trigger BoxCollider and a kinematic Rigidbody at start and raises the brush through the
 * Animator's isBrushUP flag. It then flips that flag each time a collider tagged Checker enters
 * the trigger. Only the flag drives the brush animation; the log lines just report the new state.
 */
using UnityEngine;

[RequireComponent(typeof(Animator))]
public class Electric_BrushHandler : MonoBehaviour
{
    Animator animcontroller;
    // Start is called before the first frame update
    void Start()
    {
        initSettings();

    }
   void initSettings()
   {
       BoxCollider boxCollider= this.gameObject.AddComponent<BoxCollider>();
       boxCollider.isTrigger=true;
        // A kinematic Rigidbody without gravity lets the trigger report contacts without physics
        // moving the object.
        Rigidbody rb=this.gameObject.AddComponent<Rigidbody>();
        rb.isKinematic=true;
        rb.useGravity=false;
        rb.collisionDetectionMode=CollisionDetectionMode.Continuous;
        animcontroller=this.gameObject.GetComponent<Animator>();
        animcontroller.SetBool("isBrushUP",true);
   }
   private void OnTriggerEnter(Collider other) {
       if(other.gameObject.CompareTag("Checker"))
       {
           animToggler();
       }
   }
   void animToggler()
   {
       if(animcontroller.GetBool("isBrushUP"))
       {
            animcontroller.SetBool("isBrushUP",false);
            Debug.Log("Brush Down");
       }
       else
       { 
         animcontroller.SetBool("isBrushUP",true);
         Debug.Log("Brush UP");

       }
   }
}
