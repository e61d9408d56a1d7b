using UnityEngine;
public class MatOffsetChanger : MonoBehaviour
{
    // Start is called before the first frame update
    Vector3 slot0initpos,slot1initpos;
    void Start()
    {
        // Both slots record the same starting local position.
        slot0initpos=this.transform.localPosition;
        slot1initpos=this.transform.localPosition;
    }

    // Update is called once per frame
    void Update()
    {
        // Detects the object moving behind its start on z; the branch does nothing yet.
        if((this.transform.localPosition.z<slot0initpos.z))
        {
        }
    }
}
