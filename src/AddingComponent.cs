using UnityEngine;

/// <summary>
/// Adds IOClod to every direct child and grandchild that has a MeshRenderer; deeper levels are not
/// visited.
/// </summary>
public class AddingComponent : MonoBehaviour
{
   public bool add;
    void Awake()
    {
        if(add) LightAdder();
    }
   void LightAdder()
   {
        int childCount =this.transform.childCount;
        // With no children, only a log message is written and nothing is added.
        if(childCount>0)
        {
       for(int childChildIndex=0;childChildIndex<childCount;childChildIndex++)
       {
          GameObject Child=transform.GetChild(childChildIndex).gameObject;
         
          if(Child.transform.childCount>0)
          {
      int  count=Child.transform.childCount;
        for(int childIndex=0;childIndex<count;childIndex++)
            {
            GameObject Mesh=Child.transform.GetChild(childIndex).gameObject;
       
           if(Mesh.gameObject.GetComponent<MeshRenderer>()!=null)
           {
               Mesh.AddComponent<IOClod>();
           }
            }
        
          }
        else{Debug.Log("Child Has No Child");}
        
           // The child itself gets IOClod as well, after its own children are handled.
           if(Child.gameObject.GetComponent<MeshRenderer>()!=null)
           {
             Child.AddComponent<IOClod>();
           }
       }
       }
       else{Debug.Log("this Object Has No Child");}
   }
}
