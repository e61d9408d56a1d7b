// The host's part, which the Unity editor does for a real build: lays the home screen and the
// driving scene out from the project's scripts and fills their inspector fields. Art and prefabs
// are blank placeholders. No game logic lives here.
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    public class Home
    {
        public HomeManager cards;
        public Route_Select_Info routes;
        public Quest_Calculation quests;
        public Counter counter;
        public Sound_Manager sound;
        public Text spinTimer, freeCoinTimer;
    }

    public class Drive
    {
        public TrainScript player;
        public SpeedChanger speed;
        public Wire wire;
        public Electric_BrushHandler brush;
        public AITrainScript ai;
        public AI_Coach[] coaches;
        public GameObject signalRed, signalGreen, crossingTrain, crossingRed, crossingGreen, camera, scenery;
        public Treelooker tree;
        public GameObject checker, speedMarker;
    }

    public static Home LayHome()
    {
        Home h = new Home();
        GameObject sound = Obj("SOUND");
        h.sound = sound.AddComponent<Sound_Manager>();
        h.sound.Click_Sound = sound.AddComponent<AudioSource>();
        h.sound.GetReward_Sound = Obj("RewardSound").AddComponent<AudioSource>();

        h.cards = Obj("HomeManager").AddComponent<HomeManager>();
        h.cards.trainroutedetail = new[] { Route("Satabdi Express", "12001", "Delhi - Bhopal", "702 km"), Route("Rajdhani Express", "12951", "Mumbai - Delhi", "1384 km") };
        h.cards.TrainName_TXT = Labels("TrainName", 2);
        h.cards.TrainNumber_TXT = Labels("TrainNumber", 2);
        h.cards.TrainRoute_TXT = Labels("TrainRoute", 2);
        h.cards.RouteKM_TXT = Labels("RouteKM", 2);

        Route_Select_Info r = h.routes = Obj("RouteSelect").AddComponent<Route_Select_Info>();
        r.Satabdi_RouteName_TXT = Labels("Satabdi_Name", 5);
        r.Satabdi_RouteKM_TXT = Labels("Satabdi_KM", 5);
        r.Satabdi_RouteName_String = new[] { "Delhi - Agra", "Delhi - Jaipur", "Delhi - Bhopal", "Delhi - Kalka", "Delhi - Dehradun" };
        r.Satabdi_RouteKM_String = new[] { 195, 308, 702, 267, 302 };
        r.Duranto_RouteName_TXT = Labels("Duranto_Name", 1);
        r.Duranto_RouteKM_TXT = Labels("Duranto_KM", 1);
        r.Duranto_RouteName_String = new[] { "Sealdah - Delhi" };
        r.Duranto_RouteKM_String = new[] { 1449 };
        r.Garibrath_RouteName_TXT = Labels("Garibrath_Name", 1);
        r.Garibrath_RouteKM_TXT = Labels("Garibrath_KM", 1);
        r.Garibrath_RouteName_String = new[] { "Patna - Delhi" };
        r.Garibrath_RouteKM_String = new[] { 997 };
        r.Rajdhani_RouteName_TXT = Labels("Rajdhani_Name", 1);
        r.Rajdhani_RouteKM_TXT = Labels("Rajdhani_KM", 1);
        r.Rajdhani_RouteName_String = new[] { "Mumbai - Delhi" };
        r.Rajdhani_RouteKM_String = new[] { 1384 };
        r.Route_BT = Obj("RouteToggle").AddComponent<RawImage>();
        r.Route_On_Off_Img = new[] { new Texture { name = "Route_Off" }, new Texture { name = "Route_On" } };
        for (int i = 0; i < 5; i++)
        {
            r.routes[i] = Obj("Route_" + i);
            Obj("Route_" + i + "_Info", r.routes[i].transform);
            r.Glow[i] = Obj("Glow_" + i);
        }
        r.Quest_Claim_Require_Can = Obj("QuestClaimRequire", null, false);

        Quest_Calculation q = h.quests = Obj("Quests").AddComponent<Quest_Calculation>();
        q.Quest_Info_String = new[] { "Blow the horn", "Blow the horn", "Blow the horn" };
        q.Quest_Value = new[] { 100, 200, 300 };
        q.Quest_TXT = Labels("Quest", 3);
        q.Quest_Price_TXT = Labels("QuestPrice", 3);
        q.Quest_Progress_Bar = Many("QuestBar", 3, o => o.AddComponent<Image>());
        q.progress_Min_Value = new float[51];
        q.progress_Max_Value = new float[] { 5, 10, 20 };
        q.Claim_BT = Many("Claim", 3, o => { o.AddComponent<RawImage>(); return o.AddComponent<Button>(); });
        q.finish_claim_img = new[] { new Texture { name = "Claim" }, new Texture { name = "Claimed" } };
        q.Coin_particle_Prefeb = Obj("CoinEffect", null, false);
        q.PART_POS1 = Obj("CoinEffectPos");
        q.Coin_Particle_2 = Obj("RankCoins").AddComponent<ParticleSystem>();
        q.Quest_Obj = Obj("QuestPanel");
        q.Rank_Obj = Obj("RankPanel");
        q.Notify_icon = Many("Notify", 3, o => o);
        q.Rank_Reward_coin = Enumerable.Range(1, 11).Select(n => n * 500).ToArray();
        q.Rank_Reward_spin = Enumerable.Range(1, 11).ToArray();
        q.Rank_Taget_Max = Enumerable.Range(1, 11).Select(n => (float)n).ToArray();
        q.Rank_Number_img = Enumerable.Range(0, 12).Select(n => new Texture { name = "Rank_" + n }).ToArray();
        q.Rank_Progress_Bar = Obj("RankBar").AddComponent<Image>();
        q.Rank_No_Raw = Obj("RankNo").AddComponent<RawImage>();
        q.Rank_Coin_TXT = Label("RankCoin");
        q.Rank_Spin_TXT = Label("RankSpin");
        q.Rank_Target_TXT = Label("RankTarget");
        q.RankClaim_Can = Obj("RankDialog", null, false);
        q.D_Rank_No_Raw = q.RankClaim_Can.AddComponent<RawImage>();
        q.Header_No_Raw = Obj("RankHeader").AddComponent<RawImage>();
        q.D_Rank_Coin_TXT = Label("DialogCoin");
        q.D_Rank_Spin_TXT = Label("DialogSpin");
        q.D_Reached_TXT = Label("DialogReached");
        q.Rank_Claim_BT = Obj("RankClaim").AddComponent<Button>();

        h.counter = Obj("Counter").AddComponent<Counter>();
        h.spinTimer = Label("Spin_TIMER_TXT");
        h.spinTimer.gameObject.AddComponent<Enable_Time_Lbl>();
        h.freeCoinTimer = Label("FreeCoin_TIMER_TXT");
        h.freeCoinTimer.gameObject.AddComponent<Enable_Time_Lbl>();
        return h;
    }

    public static Drive LayDrive()
    {
        Drive d = new Drive();
        d.camera = Obj("Main Camera");
        d.camera.tag = "MainCamera";
        d.camera.transform.position = new Vector3(0, 5, -10);
        Obj("GameManager").AddComponent<GameManager>();
        Obj("GeneralFunctions").AddComponent<GeneralFunctions>();
        Obj("FPS").AddComponent<FPSDisplay>();

        GameObject train = Obj("PlayerTrain");
        train.tag = "Player";
        d.player = train.AddComponent<TrainScript>();
        train.AddComponent<Excident>().WFXMR_Nuke = Obj("WFXMR_Nuke", null, false);
        d.speed = Obj("SpeedSensor", train.transform).AddComponent<SpeedChanger>();
        d.speed.Speed_MIN_VAL = new[] { 20, 40, 60, 30 };
        d.speed.Speed_MAX_VAL = new[] { 60, 80, 110, 70 };
        GameObject wires = Obj("Train_Wires", train.transform);
        wires.transform.localPosition = new Vector3(0, 6, 0);
        GameObject pantograph = Obj("Pantograph", train.transform);
        pantograph.AddComponent<Rigidbody>();
        pantograph.AddComponent<Animator>();
        d.wire = pantograph.AddComponent<Wire>();
        d.wire.Train_Wires = wires;
        Set(d.wire, "rend", new Renderer[] { Obj("Wire_L", wires.transform).AddComponent<MeshRenderer>(), Obj("Wire_R", wires.transform).AddComponent<MeshRenderer>() });
        Obj("WireSensor", train.transform).AddComponent<MeshRenderer>().gameObject.AddComponent<wireattacherandremover>();
        d.brush = Obj("Brush", train.transform).AddComponent<Electric_BrushHandler>();

        GameObject aiTrain = Obj("AIX_Train");
        aiTrain.transform.position = new Vector3(10, 0, 0);
        aiTrain.AddComponent<BoxCollider>();
        d.ai = aiTrain.AddComponent<AITrainScript>();
        d.ai.path = Enumerable.Range(1, 4).Select(n => Obj("Waypoint_" + n).transform).ToArray();
        for (int n = 0; n < 4; n++) d.ai.path[n].position = new Vector3(10, 0, 100 * (n + 1));
        d.coaches = Enumerable.Range(1, 2).Select(n => Obj("AIX_Coach_" + n).AddComponent<AI_Coach>()).ToArray();
        for (int n = 0; n < 2; n++)
        {
            d.coaches[n].path = d.ai.path;
            d.coaches[n].transform.position = new Vector3(10, 0, -20 * (n + 1));
        }
        d.ai.Coach = d.coaches.Select(c => c.gameObject).ToArray();
        d.ai.Signal_Obj = Obj("AISignal");
        d.ai.Signal_Obj.AddComponent<MeshRenderer>().materials = new[] { new Material { name = "Signal_Off" } };
        d.ai.Sig_NEW_Matirial = new[] { new Material { name = "Red" }, new Material { name = "Yellow" }, new Material { name = "Green" } };
        d.ai.redLight = d.signalRed = Obj("AISignal_Red");
        d.ai.greenLight = d.signalGreen = Obj("AISignal_Green", null, false);

        GameObject crossing = Obj("LevelCrossing");
        crossing.transform.localPosition = new Vector3(0, 0, 500);
        SignalChek check = crossing.AddComponent<SignalChek>();
        Set(check, "Xtra_AI_Train_Crossing", d.crossingTrain = Obj("CrossingTrain"));
        Set(check, "RedLight", d.crossingRed = Obj("Crossing_Red"));
        Set(check, "GreenLight", d.crossingGreen = Obj("Crossing_Green", null, false));
        Obj("Checkpoint").AddComponent<TrainCounter>().chek = true;

        d.tree = Obj("Tree").AddComponent<Treelooker>();
        d.tree.transform.position = new Vector3(-10, 0, 30);
        d.scenery = Obj("Scenery", null, false);
        d.scenery.AddComponent<AddingComponent>().add = true;
        for (int n = 0; n < 2; n++)
        {
            GameObject block = Obj("Block_" + n, d.scenery.transform);
            block.AddComponent<MeshRenderer>();
            Obj("Block_" + n + "_Roof", block.transform).AddComponent<MeshRenderer>();
            Obj("Block_" + n + "_Anchor", block.transform);
        }
        d.scenery.SetActive(true);
        d.checker = Obj("Checker");
        d.checker.tag = "Checker";
        d.checker.AddComponent<BoxCollider>();
        d.speedMarker = Obj("SpeedMarker");
        d.speedMarker.tag = "speedChanger";
        d.speedMarker.AddComponent<BoxCollider>();
        return d;
    }

    public static GameObject Obj(string name, Transform parent = null, bool active = true)
    {
        GameObject o = new GameObject(name);
        o.SetActive(active);
        if (parent != null) o.transform.SetParent(parent);
        return o;
    }

    static T[] Many<T>(string name, int count, System.Func<GameObject, T> make)
    {
        return Enumerable.Range(0, count).Select(i => make(Obj(name + "_" + i))).ToArray();
    }

    static Text Label(string name) { return Obj(name).AddComponent<Text>(); }
    static Text[] Labels(string name, int count) { return Many(name, count, o => o.AddComponent<Text>()); }

    static TrainRouteInformation Route(string name, string number, string route, string km)
    {
        return new TrainRouteInformation { train_name = name, train_number = number, train_route = route, train_KM = km };
    }

    /// <summary>Fills a private [SerializeField] field, as the inspector does.</summary>
    static void Set(object script, string field, object value)
    {
        script.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(script, value);
    }
}
