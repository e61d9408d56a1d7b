/*
 * In Awake, when add is set, adds an IOClod component to each direct child and grandchild of this
 * object that has a MeshRenderer. Deeper descendants and this object itself are not visited, and
 * an object with no children only produces a log message.
 */
using UnityEngine;

public class AddingComponent : MonoBehaviour
{
   public bool add;
    void Awake()
    {
        // add defaults to false, so nothing happens unless it is ticked in the Inspector.
        if(add) IOClodAdder();
    }
   void IOClodAdder()
   {
        int childCount =this.transform.childCount;
        if(childCount>0)
        {
       for(int childIndex=0;childIndex<childCount;childIndex++)
       {
          GameObject Child=transform.GetChild(childIndex).gameObject;
         
          if(Child.transform.childCount>0)
          {
      int  count=Child.transform.childCount;
        for(int grandchildIndex=0;grandchildIndex<count;grandchildIndex++)
            {
            GameObject grandchild=Child.transform.GetChild(grandchildIndex).gameObject;
       
           if(grandchild.gameObject.GetComponent<MeshRenderer>()!=null)
           {
               grandchild.AddComponent<IOClod>();
           }
            }
        
          }
        else{Debug.Log("Child Has No Child");}
        
           if(Child.gameObject.GetComponent<MeshRenderer>()!=null)
           {
             Child.AddComponent<IOClod>();
           }
       }
       }
       else{Debug.Log("this Object Has No Child");}
   }
}
