using UnityEngine;

/// <summary>
/// The player train: flagged at a crash and counting the checkpoints it passes.
/// </summary>
public class TrainScript : MonoBehaviour
{
    public static TrainScript _instance;
    public bool isgameOver;
    public int currentPoint;
    void Awake() { _instance=this; }
}
