/*
 * Scrolls the wire textures of two renderers in step with GameManager.speed and lowers or raises
 * the brush on Checker triggers. Each Checker entry alternately starts brushDown or brushUp. Half
 * a second later these hide or show Train_Wires and set the Animator flag isBrushup. lastpos and
 * lastrot store the wires' local pose, which wireattacherandremover reads and refreshes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Wire : MonoBehaviour
{
    private Rigidbody rb;
    Animator    Electric_Brush_animcontroller;
    public GameObject Train_Wires;
    public static Wire instance;
    private float speedmul;
    float offset;
    [HideInInspector]
    public Vector3 lastpos;
    [HideInInspector]
    public Quaternion lastrot;
    public float scrollSpeed = 0.7f;

    [SerializeField]
    Renderer[] rend=new Renderer[2];
    public bool toggler=true;
    void Awake() { instance=this; }
    void Start()
    {
        toggler=true;
        rigidbodysetting();
        Electric_Brush_animcontroller =this.GetComponent<Animator>();
        lastpos=Train_Wires.transform.localPosition;
        lastrot=Train_Wires.transform.localRotation;
        Electric_Brush_animcontroller.SetBool("isBrushup",true);
    }
    public void rigidbodysetting()
    {
        rb=this.GetComponent<Rigidbody>();
        rb.isKinematic=true;
        rb.useGravity=false;
        rb.collisionDetectionMode=CollisionDetectionMode.Continuous;
    }
    void Update()
    {
        speedmul=GameManager.speed;
        // The offset moves on each frame by scrollSpeed times the distance the speed covers in that frame.
        offset+=Time.deltaTime*speedmul*scrollSpeed;
        // The y offset is negative, so the texture moves the other way as offset grows. Reading
        // material gives each renderer its own material copy.
        rend[0].material.mainTextureOffset=new Vector2(0,-offset);
        rend[1].material.mainTextureOffset=new Vector2(0,-offset);
    }
    private void OnTriggerEnter(Collider other) 
    {
        // Any collider that is not tagged Checker also lands in the else branch and starts
        // brushUp, but only Checker entries flip toggler.
        if(toggler == true && other.CompareTag("Checker"))
        {
            StartCoroutine(brushDown());
            Debug.Log("brush down");
        }
        else 
        {
            StartCoroutine(brushUp());
            Debug.Log("brush up");
        }
        if(other.CompareTag("Checker"))
        toggler=!toggler;
    }
    IEnumerator brushUp()
    {
         yield return new WaitForSeconds(0.5f);
        Train_Wires.SetActive(true);
            Electric_Brush_animcontroller.SetBool("isBrushup",true);
    }
    IEnumerator brushDown()
    {
        yield return new WaitForSeconds(0.5f);
        Train_Wires.SetActive(false);
        Electric_Brush_animcontroller.SetBool("isBrushup",false);
    }
}
