using UnityEngine;

/// <summary>
/// The train type and route length picked on the route screen, for the scenes after it.
/// </summary>
public class Route_Select_Inventory : MonoBehaviour
{
    public static int TRAIN_INDEX;
    public static int Total_Route_KM;
}
