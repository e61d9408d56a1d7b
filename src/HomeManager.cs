/*
 * At start, fills four Text arrays index by index from the TrainRouteInformation assets and sets
 * the target frame rate to 30.
 */
using UnityEngine;
using UnityEngine.UI;

public class HomeManager : MonoBehaviour
{ 
    public TrainRouteInformation[] trainroutedetail;
    public Text[] TrainName_TXT;
    public Text[] TrainNumber_TXT;
    public Text[] TrainRoute_TXT;
    public Text[] RouteKM_TXT;
    public static HomeManager _instance;
    void Awake()
    {
       _instance=this; 
    }
    void Start()
    {
       trainInformationDisplay();
       Application.targetFrameRate=30;
       
    }
    void trainInformationDisplay()
    {
        // The loop runs over trainroutedetail, so each Text array needs at least as many entries
        // as there are routes.
        for(int index=0;index<trainroutedetail.Length;index++)
        {
            TrainName_TXT[index].text= trainroutedetail[index].train_name;
            TrainNumber_TXT[index].text     =        trainroutedetail[index].train_number;
            TrainRoute_TXT[index].text      =        trainroutedetail[index].train_route ;
            RouteKM_TXT[index].text         =        trainroutedetail[index].train_KM ;
        }
    }
}
