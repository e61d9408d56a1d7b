/*
 * Makes this object a kinematic trigger. When a collider whose name contains AIX enters, it marks
 * the train as game over and spawns WFXMR_Nuke offset 7 on world z as a child for 3.5 seconds.
 * Half a second later it calls GeneralFunctions.instance.gameOver.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[RequireComponent(typeof(Rigidbody))]
public class Excident : MonoBehaviour
{
    private Rigidbody rigidbody;
    public GameObject WFXMR_Nuke;
    void Start()
    {
        rigidbodySetting();
        collidersetting();
    }
    void collidersetting()
    {
        BoxCollider boxCollider= this.gameObject.AddComponent<BoxCollider>();
        boxCollider.isTrigger=true;
    }
    void rigidbodySetting()
    {
        rigidbody=this.GetComponent<Rigidbody>();
        rigidbody.isKinematic=true;
        rigidbody.useGravity=false;
        rigidbody.collisionDetectionMode=CollisionDetectionMode.ContinuousDynamic;
    }
    void OnTriggerEnter(Collider other) 
    {
        if(other.gameObject.name.Contains("AIX"))
       {   
        // The flag is set at once, while gameOver runs only after the 0.5 second delay in
        // trainCollide.
        TrainScript._instance.isgameOver=true;
         GameObject boom= Instantiate(WFXMR_Nuke,transform.position +new Vector3(0,0,7),transform.rotation);
         boom.transform.SetParent(this.transform);
            Destroy(boom,3.5f);
            Debug.Log("Train Collide With : "+other.gameObject.name);
            StartCoroutine(trainCollide());
       }   
    }
    IEnumerator trainCollide()
    {
        yield return new WaitForSeconds(.5f);
        GeneralFunctions.instance.gameOver();
    }
}
