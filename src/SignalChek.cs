using UnityEngine;

public class SignalChek : MonoBehaviour
{

    [SerializeField]GameObject Xtra_AI_Train_Crossing;
    [SerializeField]bool isaitrainrunning;
    [SerializeField]GameObject RedLight;
    [SerializeField]GameObject GreenLight;
    /// <summary>
    /// Inspector range is 150–750 units per second.
    /// </summary>
    [SerializeField,Range(150,750)]float movingspeed=400f;
    // Start is called before the first frame update
    void Start()
    {
        initSettings();
    }
     void initSettings()
   {
       BoxCollider boxCollider= this.gameObject.AddComponent<BoxCollider>();
       boxCollider.isTrigger=true;
        Rigidbody rb=this.gameObject.AddComponent<Rigidbody>();
        rb.isKinematic=true;
        rb.useGravity=false;
        rb.collisionDetectionMode=CollisionDetectionMode.Continuous;
   }
   private void OnTriggerEnter(Collider other) 
   {
       // Starts the crossing train once the Player passes; it keeps running and is never stopped
       // here.
       if(other.gameObject.CompareTag("Player"))
       {
        Debug.Log("Player Detected ");
         isaitrainrunning=true;
       }
   }
   // Update is called once per frame
   void Update()
   {
       if(!isaitrainrunning) return;
       // Moves by this frame's deltaTime, so the distance per second follows real time.
       Xtra_AI_Train_Crossing.transform.Translate(Vector3.forward*Time.deltaTime*movingspeed);
       // Turns green once the crossing train has passed local z 1.
       if(Xtra_AI_Train_Crossing.transform.localPosition.z>1)
       {
     
       this.RedLight.SetActive(false);
       GreenLight.SetActive(true);
       }
   }
}
