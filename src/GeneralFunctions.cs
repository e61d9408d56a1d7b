using UnityEngine;

public class GeneralFunctions : MonoBehaviour
{
    public static GeneralFunctions instance;
    void Awake() { instance=this; }
    /// <summary>
    /// Ends the run; AITrainScript reads GameManager.isGameOver and stops the AI trains.
    /// </summary>
    public void gameOver()
    {
        GameManager.isGameOver=true;
    }
}
