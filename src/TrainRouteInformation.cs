/*
 * Asset holding four display strings for one route, read by HomeManager.
 */
using UnityEngine;
[CreateAssetMenu(fileName ="Route_",menuName ="TrainRoute/RouteInformation")]
public class TrainRouteInformation : ScriptableObject
{
    public string train_name;
    public string train_number;
    public string train_route;
    public string train_KM;
}
