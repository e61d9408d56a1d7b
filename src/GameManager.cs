using UnityEngine;

/// <summary>
/// Shared state of the driving scene: game over, the level, the player train's speed and the
/// current and next speed limits.
/// </summary>
public class GameManager : MonoBehaviour
{
    public static bool isGameOver;
    public static int levelNo;
    public static float speed;
    public static int speedLimit;
    public static int speedLimit_Min;
    public static int NXT_speedLimit;
    public static int NXT_speedLimit_Min;
}
