using UnityEngine;
using Xunit;

// The engine stand-in is static, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts on an empty scene, with no prefs and the game's statics cleared.</summary>
public abstract class SceneTest
{
    protected SceneTest()
    {
        Engine.Reset();
        PlayerPrefs.DeleteAll();
        GameManager.isGameOver = false;
        GameManager.levelNo = 0;
        GameManager.speed = 0;
        Route_Select_Inventory.TRAIN_INDEX = 0;
        Route_Select_Inventory.Total_Route_KM = 0;
        Application.targetFrameRate = -1;
        Application.loadedLevelName = "";
    }

    /// <summary>What the physics would send when other's collider touches the object.</summary>
    protected static void Send(GameObject to, string message, GameObject other)
    {
        to.SendMessage(message, other.GetComponent<Collider>());
    }
}
