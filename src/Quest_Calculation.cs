/*
 * Reads per-train quest counters from PlayerPrefs, copies them into a flat progress array and
 * redraws each quest row: its text, progress bar, reward label and claim button state. Claiming a
 * quest adds its reward to TOTAL_XP, marks it claimed and adds one to RANK_TARGET. When
 * RANK_TARGET reaches the current rank's target, a rank-reward panel opens after one second.
 * Claiming that reward adds coins and spins, and after two more seconds advances RANK_NUMBER.
 * Check_EveryTime is the one refresh path and runs after every state change, while Update polls
 * PlayerPrefs each frame to show or hide the notification icons.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class Quest_Calculation : MonoBehaviour
{
	/// <summary>
	/// Set in Start, so it stays null until this component has started, and the last instance to
	/// start replaces any earlier one.
	/// </summary>
	public static Quest_Calculation instance;

	[Header("INFO")]
	public string[] Quest_Info_String;
	/// <summary>
	/// Quest_Info_String, Quest_Value, Quest_TXT, Quest_Progress_Bar, progress_Min_Value,
	/// progress_Max_Value and Claim_BT are parallel arrays read at the same index i, for i below
	/// Quest_Price_TXT.Length, so each must be at least that long.
	/// </summary>
	public int[] Quest_Value;

	[Header("TEXT_Lable")]
	public Text[] Quest_TXT;
	public Text[] Quest_Price_TXT;

	[Header("Progress_Bar")]
	public Image[] Quest_Progress_Bar;
	/// <summary>
	/// Check_EveryTime overwrites indexes 0 to 50 on every refresh, so this array needs at least 51
	/// entries whatever the Inspector holds.
	/// </summary>
	public float[] progress_Min_Value;
	public float[] progress_Max_Value;


	[Header("Claim Button")]
	public Button[] Claim_BT;

	/// <summary>
	/// Index 0 is the texture for a claimable quest and index 1 the texture for one already
	/// claimed.
	/// </summary>
	public Texture[] finish_claim_img;


	public GameObject Coin_particle_Prefeb;
	public GameObject PART_POS1;
	public ParticleSystem Coin_Particle_2;


	//T1
	float T1_Horn;
	float T1_DriveTime;
	float T1_RouteComp;
	float T1_DriveKM;
	float T1_Accuracy;
	float T1_Coach;

	//T2
	float T2_Horn;
	float T2_DriveTime;
	float T2_RouteComp;
	float T2_DriveKM;
	float T2_Accuracy;
	float T2_Coach;

	//T3
	float T3_Horn;
	float T3_DriveTime;
	float T3_RouteComp;
	float T3_DriveKM;
	float T3_Accuracy;
	float T3_Coach;


	public GameObject Quest_Obj;
	public GameObject Rank_Obj;
	public GameObject[] Notify_icon;

	[Header("RANKING")]
	public int[] Rank_Reward_coin;
	public int[] Rank_Reward_spin;
	/// <summary>
	/// Indexed by RANK_NUMBER, like Rank_Reward_coin and Rank_Reward_spin, while Rank_Number_img is
	/// indexed by RANK_NUMBER + 1 and so needs one more entry.
	/// </summary>
	public float[] Rank_Taget_Max;

	public Image Rank_Progress_Bar;
	public RawImage Rank_No_Raw;
	public Texture[] Rank_Number_img;
	public Text Rank_Coin_TXT;
	public Text Rank_Spin_TXT;
	public Text Rank_Target_TXT;


	public GameObject RankClaim_Can;



	[Header("RANKING_Dialog")]
	public RawImage D_Rank_No_Raw;
	public RawImage Header_No_Raw;

	public Text D_Rank_Coin_TXT;
	public Text D_Rank_Spin_TXT;
	public Text D_Reached_TXT;
	public Button Rank_Claim_BT;




	// Use this for initialization
	void Start()
	{
		instance = this;
		Check_EveryTime();
	}


	void Update()
	{

		// Runs every frame, so the icons follow changes to QUEST_NOTIFY and TOTAL_SPIN made
		// anywhere, without a refresh call.
		if (PlayerPrefs.GetInt("QUEST_NOTIFY") == 1)
		{
			Notify_icon[1].SetActive(true);
			Notify_icon[2].SetActive(true);
		}
		else
		{
			Notify_icon[1].SetActive(false);
			Notify_icon[2].SetActive(false);
		}

		if (PlayerPrefs.GetInt("TOTAL_SPIN") > 0)
		{
			Notify_icon[0].SetActive(true);
		}
		else
		{
			Notify_icon[0].SetActive(false);
		}
	}


	public void Check_EveryTime()
	{

		//T_1
		T1_Horn = PlayerPrefs.GetInt("TRAIN_1_Quest_Horn");
		T1_DriveTime = PlayerPrefs.GetInt("TRAIN_1_Quest_Total_Drive_sec");
		T1_RouteComp = PlayerPrefs.GetInt("TRAIN_1_Quest_RouteComplete");
		T1_DriveKM = PlayerPrefs.GetInt("TRAIN_1_Quest_TotalDrive_KM");
		T1_Accuracy = PlayerPrefs.GetInt("TRAIN_1_Quest_Min_Accuracy");
		T1_Coach = PlayerPrefs.GetInt("TRAIN_1_Quest_Total_Coach");

		//T_2
		T2_Horn = PlayerPrefs.GetInt("TRAIN_2_Quest_Horn");
		T2_DriveTime = PlayerPrefs.GetInt("TRAIN_2_Quest_Total_Drive_sec");
		T2_RouteComp = PlayerPrefs.GetInt("TRAIN_2_Quest_RouteComplete");
		T2_DriveKM = PlayerPrefs.GetInt("TRAIN_2_Quest_TotalDrive_KM");
		T2_Accuracy = PlayerPrefs.GetInt("TRAIN_2_Quest_Min_Accuracy");
		T2_Coach = PlayerPrefs.GetInt("TRAIN_2_Quest_Total_Coach");

		//T_3
		T3_Horn = PlayerPrefs.GetInt("TRAIN_3_Quest_Horn");
		T3_DriveTime = PlayerPrefs.GetInt("TRAIN_3_Quest_Total_Drive_sec");
		T3_RouteComp = PlayerPrefs.GetInt("TRAIN_3_Quest_RouteComplete");
		T3_DriveKM = PlayerPrefs.GetInt("TRAIN_3_Quest_TotalDrive_KM");
		T3_Accuracy = PlayerPrefs.GetInt("TRAIN_3_Quest_Min_Accuracy");
		T3_Coach = PlayerPrefs.GetInt("TRAIN_3_Quest_Total_Coach");


		//T1
		progress_Min_Value[0] = T1_Horn;
		progress_Min_Value[1] = T1_Horn;
		progress_Min_Value[2] = T1_Horn;

		//T1
		progress_Min_Value[3] = (T1_DriveTime / 60f);
		progress_Min_Value[4] = (T1_DriveTime / 60f);
		progress_Min_Value[5] = (T1_DriveTime / 60f);

		//T1
		progress_Min_Value[6] = T1_RouteComp;
		progress_Min_Value[7] = T1_RouteComp;
		progress_Min_Value[8] = T1_RouteComp;

		//T1
		progress_Min_Value[9] = T1_DriveKM;
		progress_Min_Value[10] = T1_DriveKM;
		progress_Min_Value[11] = T1_DriveKM;

		//T1
		progress_Min_Value[12] = T1_Accuracy;
		progress_Min_Value[13] = T1_Accuracy;
		progress_Min_Value[14] = T1_Accuracy;

		//T1
		progress_Min_Value[15] = T1_Coach;
		progress_Min_Value[16] = T1_Coach;
		progress_Min_Value[17] = T1_Coach;

		//******************************************

		progress_Min_Value[18] = T2_Horn;
		progress_Min_Value[19] = T2_Horn;

		//T2
		progress_Min_Value[20] = (T2_DriveTime / 60f);
		progress_Min_Value[21] = (T2_DriveTime / 60f);
		progress_Min_Value[22] = (T2_DriveTime / 60f);

		//T2
		progress_Min_Value[23] = T2_RouteComp;
		progress_Min_Value[24] = T2_RouteComp;
		progress_Min_Value[25] = T2_RouteComp;

		//T2
		progress_Min_Value[26] = T2_DriveKM;
		progress_Min_Value[27] = T2_DriveKM;

		//T2
		progress_Min_Value[28] = T2_Accuracy;
		progress_Min_Value[29] = T2_Accuracy;
		progress_Min_Value[30] = T2_Accuracy;

		//T2
		progress_Min_Value[31] = T2_Coach;
		progress_Min_Value[32] = T2_Coach;
		progress_Min_Value[33] = T2_Coach;



		//******************************************

		progress_Min_Value[34] = T3_Horn;
		progress_Min_Value[35] = T3_Horn;
		progress_Min_Value[36] = T3_Horn;

		//T3
		progress_Min_Value[37] = (T3_DriveTime / 60f);
		progress_Min_Value[38] = (T3_DriveTime / 60f);
		progress_Min_Value[39] = (T3_DriveTime / 60f);

		//T3
		progress_Min_Value[40] = T3_RouteComp;
		progress_Min_Value[41] = T3_RouteComp;
		progress_Min_Value[42] = T3_RouteComp;

		//T3
		progress_Min_Value[43] = T3_DriveKM;
		progress_Min_Value[44] = T3_DriveKM;

		//T3
		progress_Min_Value[45] = T3_Accuracy;
		progress_Min_Value[46] = T3_Accuracy;
		progress_Min_Value[47] = T3_Accuracy;

		//T3
		progress_Min_Value[48] = T3_Coach;
		progress_Min_Value[49] = T3_Coach;
		progress_Min_Value[50] = T3_Coach;





		// Reset and then recounted in the loop, so after each refresh it holds the number of
		// quests that are complete but not yet claimed.
		PlayerPrefs.SetInt("REMAIN_QUEST_CLAIM", 0);
		for (int i = 0; i < Quest_Price_TXT.Length; i++)
		{

			// A quest counts as complete once its progress reaches its target. The complete branch
			// shows the target on both sides, so 7 horns against a target of 5 reads 5/5.
			if (progress_Min_Value[i] < progress_Max_Value[i])
			{
				Quest_TXT[i].text = "" + Quest_Info_String[i] + " (" + progress_Min_Value[i].ToString("0") + "/" + progress_Max_Value[i] + ")";
				Claim_BT[i].interactable = false;
			}
			else
			{
				Quest_TXT[i].text = "" + Quest_Info_String[i] + " (" + progress_Max_Value[i] + "/" + progress_Max_Value[i] + ")";
				string acceptedKey = "QUEST_" + i + "_ACCEPET";
				// This flag is set by BT_Claim_Accept, so a claimed quest keeps its disabled,
				// finished look on every later refresh.
				if (PlayerPrefs.GetInt(acceptedKey) == 1)
				{
					Claim_BT[i].interactable = false;
					Claim_BT[i].GetComponent<RawImage>().texture = finish_claim_img[1];
				}
				else
				{
					Claim_BT[i].interactable = true;
					Claim_BT[i].GetComponent<RawImage>().texture = finish_claim_img[0];
					// Set whenever any quest is claimable, and cleared only by BT_Claim_Accept,
					// whose own refresh sets it again if another quest is still claimable.
					PlayerPrefs.SetInt("QUEST_NOTIFY", 1);
					PlayerPrefs.SetInt("REMAIN_QUEST_CLAIM", (PlayerPrefs.GetInt("REMAIN_QUEST_CLAIM") + 1));
				}
			}


			Quest_Price_TXT[i].text = "" + Quest_Value[i];
			// Unity clamps Image.fillAmount to the 0 to 1 range, so progress past the target shows
			// a full bar.
			Quest_Progress_Bar[i].fillAmount = (progress_Min_Value[i] / progress_Max_Value[i]);
		}


		//****** RANK ******

		Rank_No_Raw.texture = Rank_Number_img[PlayerPrefs.GetInt("RANK_NUMBER") + 1];
		Rank_Coin_TXT.text = "" + Rank_Reward_coin[(PlayerPrefs.GetInt("RANK_NUMBER"))];
		Rank_Spin_TXT.text = "" + Rank_Reward_spin[(PlayerPrefs.GetInt("RANK_NUMBER"))] + " FREE SPIN";
		Rank_Target_TXT.text = "(" + PlayerPrefs.GetInt("RANK_TARGET") + "/" + Rank_Taget_Max[(PlayerPrefs.GetInt("RANK_NUMBER"))] + ")";
		float rankTarget = PlayerPrefs.GetInt("RANK_TARGET");
		float rankTargetMax = Rank_Taget_Max[(PlayerPrefs.GetInt("RANK_NUMBER"))];
		Rank_Progress_Bar.fillAmount = (rankTarget / rankTargetMax);


		D_Rank_No_Raw.texture = Rank_Number_img[PlayerPrefs.GetInt("RANK_NUMBER") + 1];
		Header_No_Raw.texture = Rank_Number_img[PlayerPrefs.GetInt("RANK_NUMBER")];
		D_Rank_Coin_TXT.text = "" + Rank_Reward_coin[(PlayerPrefs.GetInt("RANK_NUMBER"))];
		D_Rank_Spin_TXT.text = "" + Rank_Reward_spin[(PlayerPrefs.GetInt("RANK_NUMBER"))] + " FREE SPIN";
		// RANK_NUMBER starts at 0, so the text shows rank 1 for stored rank 0.
		D_Reached_TXT.text = "YOU HAVE REACHED RANK " + (PlayerPrefs.GetInt("RANK_NUMBER") + 1);

	}


	public void BT_QUEST()
	{
		Quest_Obj.SetActive(true);
		// Returns the quest panel to its parent's origin, undoing the shift that BT_RANK applies.
		Quest_Obj.transform.localPosition = new Vector3(0, 0, 0);
		Rank_Obj.SetActive(false);

		Check_EveryTime();
	}


	public void BT_RANK()
	{
		Quest_Obj.SetActive(true);
		// Shifts the quest panel 256 units along x so that the rank panel can be shown next to it.
		Quest_Obj.transform.localPosition = new Vector3(256, 0, 0);

		Rank_Obj.SetActive(true);

		Check_EveryTime();
	}





	/// <summary>
	/// val is the quest's row index, the same i that Check_EveryTime uses for the text, button and
	/// accepted-flag key.
	/// </summary>
	public void BT_Claim_Accept(int val)
	{

		string acceptedKey = "QUEST_" + val + "_ACCEPET";
		PlayerPrefs.SetInt(acceptedKey, 1);

		PlayerPrefs.SetInt("TOTAL_XP", (PlayerPrefs.GetInt("TOTAL_XP") + Quest_Value[val]));
		PlayerPrefs.SetInt("QUEST_NOTIFY", 0);


		GameObject InstantEffect = Instantiate(Coin_particle_Prefeb, PART_POS1.transform.position, PART_POS1.transform.rotation);
		InstantEffect.transform.SetParent(PART_POS1.transform);
		InstantEffect.transform.localScale = new Vector3(1f, 1f, 1f);

		GameObject soundObject = GameObject.Find("SOUND");
		if (soundObject)
		{
			soundObject.GetComponent<Sound_Manager>().BT_GetReward_Sound();
		}


		// Each claimed quest counts once toward the rank. If Rank_Taget_Max[0] is 3, the third
		// claim opens the rank panel.
		PlayerPrefs.SetInt("RANK_TARGET", (PlayerPrefs.GetInt("RANK_TARGET") + 1));

		// The rank panel opens only while RANK_NUMBER is below 9, so rank advancement stops there.
		if (Rank_Taget_Max[(PlayerPrefs.GetInt("RANK_NUMBER"))] <= (PlayerPrefs.GetInt("RANK_TARGET")) && PlayerPrefs.GetInt("RANK_NUMBER") < 9)
		{
			StartCoroutine(Rank_Open_Delay());
		}

		Check_EveryTime();
	}



	/// <summary>
	/// The one-second wait lets the coin effect and sound play before the rank panel appears.
	/// </summary>
	IEnumerator Rank_Open_Delay()
	{
		yield return new WaitForSeconds(1f);
		RankClaim_Can.SetActive(true);
	}


	public void BT_Rank_Claim()
	{

		GameObject soundObject = GameObject.Find("SOUND");
		if (soundObject)
		{
			soundObject.GetComponent<Sound_Manager>().BT_GetReward_Sound();
		}


		// The button stays disabled until Rank_Close_Delay runs, because RANK_NUMBER only advances
		// then and a second press would grant the same rank's reward again.
		Rank_Claim_BT.interactable = false;
		// Stopping before playing restarts the particle system from the beginning, even if it is
		// still running.
		Coin_Particle_2.Stop();
		Coin_Particle_2.Play();

		// Both rewards are read at the current RANK_NUMBER, before Rank_Close_Delay increments it.
		PlayerPrefs.SetInt("TOTAL_XP", (PlayerPrefs.GetInt("TOTAL_XP") + Rank_Reward_coin[(PlayerPrefs.GetInt("RANK_NUMBER"))]));
		PlayerPrefs.SetInt("TOTAL_SPIN", (PlayerPrefs.GetInt("TOTAL_SPIN") + Rank_Reward_spin[(PlayerPrefs.GetInt("RANK_NUMBER"))]));
		StartCoroutine(Rank_Close_Delay());
	}


	IEnumerator Rank_Close_Delay()
	{
		yield return new WaitForSeconds(2f);
		RankClaim_Can.SetActive(false);
		Rank_Claim_BT.interactable = true;
		// RANK_TARGET is not reset here, so the claim count builds up and is compared against the
		// next rank's target.
		PlayerPrefs.SetInt("RANK_NUMBER", (PlayerPrefs.GetInt("RANK_NUMBER") + 1));
		Check_EveryTime();
	}
}
