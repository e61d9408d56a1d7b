using UnityEngine;

/// <summary>
/// Holds a reference to Wait_Obj; no behaviour yet.
/// </summary>
public class AutoType : MonoBehaviour
{

    public GameObject Wait_Obj;
    // Start is called before the first frame update
    void Start()
    {
     
    }
    
}
