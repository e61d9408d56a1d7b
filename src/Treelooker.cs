using UnityEngine;

public class Treelooker : MonoBehaviour
{
    private GameObject cameraobject;
    // Start is called before the first frame update
    void Start()
    {
        // Needs an object tagged MainCamera in the scene, otherwise later calls throw.
        cameraobject=GameObject.FindGameObjectWithTag("MainCamera");
        Debug.Log(cameraobject.name);
    }

    // Update is called once per frame
    void Update()
    {
        Debug.Log(cameraobject.name);

        // Turns toward the camera, then keeps only the turn around the vertical axis.
        this.transform.LookAt(cameraobject.transform);
        this.transform.eulerAngles=new Vector3(0,this.transform.eulerAngles.y,0);
    }
}
