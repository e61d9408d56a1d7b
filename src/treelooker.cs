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

        // Turns fully toward the camera; the Rotate after it adds the y component of the
        // quaternion, not an angle in degrees.
        this.transform.LookAt(cameraobject.transform);
        this.transform.Rotate(new Vector3(0,this.transform.rotation.y,0));
    }
}
