using UnityEngine;

/// <summary>
/// Sits on the object named "SOUND" and plays the button sounds.
/// </summary>
public class Sound_Manager : MonoBehaviour
{
    public AudioSource Click_Sound;
    public AudioSource GetReward_Sound;
    public void BT_CLICK_Sound()
    {
        Click_Sound.Play();
    }
    public void BT_GetReward_Sound()
    {
        GetReward_Sound.Play();
    }
}
