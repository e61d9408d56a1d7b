/*
 * Writes the route name and distance labels for four train types at start-up, then controls which
 * route cards are visible and which one glows. The selected route is saved in the "SelectedRoute"
 * key and the show-all toggle in "All_Route_Enable". Update keeps the toggle button's texture in
 * step with that key every frame. While GameManager.levelNo is below 5, Update also sets the train
 * index to 1 and passes that level's route length to Route_Select_Inventory.
 */
using UnityEngine;
using UnityEngine.UI;

public class Route_Select_Info : MonoBehaviour
{
	public static Route_Select_Info instance;

	public RawImage[] Inventaty_BG;
	public GameObject[] SelectedRoute_Obj;

	public RawImage Route_BT;
	public Texture[] Route_On_Off_Img;

	/// <summary>
	/// Written only by Update, which always sets it to 1.
	/// </summary>
	private int TrainType_Index = 1;

	private float xx = 1f;
	private float yy = 80f;



	private float lft_riht;
	private bool isBackPressed;
	private bool isnextpress;

	[Header("Stabdi")]
	public Text[] Satabdi_RouteName_TXT;
	public Text[] Satabdi_RouteKM_TXT;
	public string[] Satabdi_RouteName_String;
	public int[] Satabdi_RouteKM_String;

	[Header("Duranto")]
	public Text[] Duranto_RouteName_TXT;
	public Text[] Duranto_RouteKM_TXT;
	public string[] Duranto_RouteName_String;
	public int[] Duranto_RouteKM_String;

	[Header("Garibrath")]
	public Text[] Garibrath_RouteName_TXT;
	public Text[] Garibrath_RouteKM_TXT;
	public string[] Garibrath_RouteName_String;
	public int[] Garibrath_RouteKM_String;

	[Header("Rajdhani")]
	public Text[] Rajdhani_RouteName_TXT;
	public Text[] Rajdhani_RouteKM_TXT;
	public string[] Rajdhani_RouteName_String;
	public int[] Rajdhani_RouteKM_String;



	public GameObject Quest_Claim_Require_Can;

	[Header("@jdoe")]
	public GameObject[] routes = new GameObject[5];
	public GameObject[] Glow = new GameObject[5];



	// Use this for initialization
	void Start()
	{
		instance = this;

		//SATABDI
		for (int i = 0; i < Satabdi_RouteName_TXT.Length; i++)
		{
			Satabdi_RouteName_TXT[i].text = "" + Satabdi_RouteName_String[i];
			Satabdi_RouteKM_TXT[i].text = "" + Satabdi_RouteKM_String[i] + " km";
		}

		//Duranto
		for (int i = 0; i < Duranto_RouteName_TXT.Length; i++)
		{
			Duranto_RouteName_TXT[i].text = "" + Duranto_RouteName_String[i];
			Duranto_RouteKM_TXT[i].text = "" + Duranto_RouteKM_String[i] + " km";
		}

		//Garibrath
		for (int i = 0; i < Garibrath_RouteName_TXT.Length; i++)
		{
			Garibrath_RouteName_TXT[i].text = "" + Garibrath_RouteName_String[i];
			Garibrath_RouteKM_TXT[i].text = "" + Garibrath_RouteKM_String[i] + " km";
		}

		//Rajdhani
		for (int i = 0; i < Rajdhani_RouteName_TXT.Length; i++)
		{
			Rajdhani_RouteName_TXT[i].text = "" + Rajdhani_RouteName_String[i];
			Rajdhani_RouteKM_TXT[i].text = "" + Rajdhani_RouteKM_String[i] + " km";
		}



		if (PlayerPrefs.GetInt("All_Route_Enable") == 1)
		{
			Route_BT.texture = Route_On_Off_Img[1];

			for (int i = 0; i < routes.Length; i++)
			{
				routes[i].SetActive(true);
			}

			// "SelectedRoute" defaults to 0, so a new player sees the first route glowing.
			Glow[PlayerPrefs.GetInt("SelectedRoute", 0)].SetActive(true);
		}
		else
		{
			Route_BT.texture = Route_On_Off_Img[0];

			for (int i = 0; i < routes.Length; i++)
			{
				routes[i].SetActive(false);
				// In collapsed mode the first child of each route card is hidden as well, and only
				// the selected card is shown again.
				routes[i].transform.GetChild(0).gameObject.SetActive(false);
			}

			routes[PlayerPrefs.GetInt("SelectedRoute", 0)].SetActive(true);
			Glow[PlayerPrefs.GetInt("SelectedRoute", 0)].SetActive(true);
		}

		// QUEST_NOTIFY is set by Quest_Calculation when a finished quest is waiting to be claimed.
		if (PlayerPrefs.GetInt("QUEST_NOTIFY") == 1)
		{
			Quest_Claim_Require_Can.SetActive(true);
		}
	}


	/// <summary>
	/// routenumber must be a valid index into both routes and Glow. It is saved so that Start and
	/// All_Route_Diaplay restore the same route.
	/// </summary>
	public void routeSelection(int routenumber)
	{
		for (int i = 0; i < routes.Length; i++)
		{
			routes[i].SetActive(false);
			Glow[i].SetActive(false);
		}

		routes[routenumber].SetActive(true);
		Glow[routenumber].SetActive(true);
		PlayerPrefs.SetInt("SelectedRoute", routenumber);
	}

	public void Unlock_Animation()
	{
		isnextpress = true;
		lft_riht = 0f;
	}






	// Update is called once per frame
	void Update()
	{
		if (PlayerPrefs.GetInt("All_Route_Enable") == 1)
		{
			Route_BT.texture = Route_On_Off_Img[1];
		}
		else
		{
			Route_BT.texture = Route_On_Off_Img[0];
		}

		// levelNo 0 to 4 indexes Satabdi_RouteKM_String, so that array needs at least five
		// entries.
		if (GameManager.levelNo < 5)
		{
			TrainType_Index = 1;
			Route_Select_Inventory.TRAIN_INDEX = 1;
			Route_Select_Inventory.Total_Route_KM = Satabdi_RouteKM_String[GameManager.levelNo];
		}
	}



	public void All_Route_Diaplay()
	{
		BT_Sound();

		// Flips the stored toggle. Collapsing leaves only the saved route visible and glowing, and
		// expanding shows every route card.
		if (PlayerPrefs.GetInt("All_Route_Enable") == 1)
		{
			PlayerPrefs.SetInt("All_Route_Enable", 0);

			for (int i = 0; i < routes.Length; i++)
			{
				routes[i].SetActive(false);
				Glow[i].SetActive(false);
			}
			routes[PlayerPrefs.GetInt("SelectedRoute", 0)].SetActive(true);
			Glow[PlayerPrefs.GetInt("SelectedRoute", 0)].SetActive(true);
		}
		else
		{
			PlayerPrefs.SetInt("All_Route_Enable", 1);
			for (int i = 0; i < routes.Length; i++)
			{
				routes[i].SetActive(true);
			}

			Glow[PlayerPrefs.GetInt("SelectedRoute", 0)].SetActive(true);
		}
	}

	void BT_Sound()
	{
		GameObject soundObject = GameObject.Find("SOUND");
		if (soundObject)
		{
			soundObject.GetComponent<Sound_Manager>().BT_CLICK_Sound();
		}
	}



	/// <summary>
	/// Sets the level index to 0 before loading the scene named "Loading" through the legacy
	/// Application.LoadLevel.
	/// </summary>
	public void Demo_Play()
	{
		GameManager.levelNo = 0;
		Application.LoadLevel("Loading");
	}



}
