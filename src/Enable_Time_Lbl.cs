/*
 * Each frame, shows a countdown stored in PlayerPrefs as mm:ss in this object's Text, choosing the
 * key by the object's name, and clears the text once the value is 0 or below.
 */
using UnityEngine;
using UnityEngine.UI;

public class Enable_Time_Lbl : MonoBehaviour
{
    float minutes;
    float seconds;
    float secTimer;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if(this.gameObject.name.Equals("Spin_TIMER_TXT"))
        {
            secTimer =PlayerPrefs.GetFloat("FREECOIN_ENABLE_TIME");
        }
        if (this.gameObject.name.Equals("FreeCoin_TIMER_TXT"))
        {
            secTimer = PlayerPrefs.GetFloat("FREECOIN_ENABLE_TIME_2");
            
        }

        // For example, 125 seconds gives 2 minutes and 5 seconds, shown as 02:05. For any other
        // object name secTimer stays 0, so the text stays empty.
        minutes = Mathf.Floor(secTimer / 60);

        seconds = Mathf.Floor(secTimer % 60);

        if (secTimer > 0)
        {
            this.GetComponent<Text>().text = string.Empty + minutes.ToString("00") + ":" + seconds.ToString("00");
        }
        else
        {
            this.GetComponent<Text>().text=string.Empty;
        }
    }
}
