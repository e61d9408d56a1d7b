// The start: does the host's part on the engine stand-in's loop. It lays out the scenes, runs
// frames, presses the buttons the scenes wire, sends the trigger messages and prints what the
// project's scripts produce.
using System;
using System.Linq;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;

static class Program
{
    static void Main()
    {
        PlayerPrefs.DeleteAll();
        PlayerPrefs.SetInt("TRAIN_1_Quest_Horn", 12);

        Console.WriteLine("== Home screen");
        Scenes.Home h = Scenes.LayHome();
        Engine.Frame(0.1f);
        for (int i = 0; i < 2; i++)
            Print("Card " + i, h.cards.TrainName_TXT[i], h.cards.TrainNumber_TXT[i], h.cards.TrainRoute_TXT[i], h.cards.RouteKM_TXT[i]);
        Print("targetFrameRate " + Application.targetFrameRate);
        Print("Satabdi", h.routes.Satabdi_RouteName_TXT.Concat(h.routes.Satabdi_RouteKM_TXT).ToArray());
        Print("Duranto / Garibrath / Rajdhani", h.routes.Duranto_RouteName_TXT[0], h.routes.Garibrath_RouteName_TXT[0], h.routes.Rajdhani_RouteKM_TXT[0]);

        h.routes.routeSelection(2);
        Print("routeSelection(2): active routes " + Active(h.routes.routes) + ", glows " + Active(h.routes.Glow) + ", SelectedRoute " + PlayerPrefs.GetInt("SelectedRoute"));
        h.routes.All_Route_Diaplay();
        Engine.Frame(0.1f);
        Print("All_Route_Diaplay: active routes " + Active(h.routes.routes) + ", All_Route_Enable " + PlayerPrefs.GetInt("All_Route_Enable") + ", toggle " + h.routes.Route_BT.texture.name + ", click played " + h.sound.Click_Sound.isPlaying);
        h.routes.All_Route_Diaplay();
        Engine.Frame(0.1f);
        Print("All_Route_Diaplay: active routes " + Active(h.routes.routes) + ", All_Route_Enable " + PlayerPrefs.GetInt("All_Route_Enable") + ", toggle " + h.routes.Route_BT.texture.name);

        h.quests.BT_QUEST();
        Engine.Frame(0.1f);
        Print("Quests", h.quests.Quest_TXT);
        Print("Bars " + string.Join(", ", h.quests.Quest_Progress_Bar.Select(b => b.fillAmount)) + "; claimable " + string.Join(", ", h.quests.Claim_BT.Select(b => b.interactable)) + "; notify " + Active(h.quests.Notify_icon));
        h.quests.BT_RANK();
        Print("Rank", h.quests.Rank_Coin_TXT, h.quests.Rank_Spin_TXT, h.quests.Rank_Target_TXT);
        h.quests.BT_Claim_Accept(0);
        Engine.Run(1.1f, 0.1f);
        Print("Claim quest 0: TOTAL_XP " + PlayerPrefs.GetInt("TOTAL_XP") + ", RANK_TARGET " + PlayerPrefs.GetInt("RANK_TARGET") + ", effect " + GameObject.Find("CoinEffect(Clone)").name + ", reward sound " + h.sound.GetReward_Sound.isPlaying + ", rank dialog " + h.quests.RankClaim_Can.activeSelf);
        h.quests.BT_Rank_Claim();
        Print("Claim rank: TOTAL_XP " + PlayerPrefs.GetInt("TOTAL_XP") + ", TOTAL_SPIN " + PlayerPrefs.GetInt("TOTAL_SPIN") + ", particles " + h.quests.Coin_Particle_2.isPlaying);
        Engine.Run(2.1f, 0.1f);
        Print("After 2 s: rank dialog " + h.quests.RankClaim_Can.activeSelf + ", RANK_NUMBER " + PlayerPrefs.GetInt("RANK_NUMBER"), h.quests.D_Reached_TXT);

        h.counter.FreeCoin_Disable();
        h.counter.FreeCoin_Disable_5_Min();
        Engine.Run(3, 0.1f);
        Print("Free-coin timers after 3 s", h.spinTimer, h.freeCoinTimer);
        Engine.Quit();
        Engine.Reset();
        Console.WriteLine("== Quit, 2 s away, home screen again");
        Thread.Sleep(2000);
        h = Scenes.LayHome();
        Engine.Run(0.2f, 0.1f);
        Print("Free-coin timers", h.spinTimer, h.freeCoinTimer);
        Print("Collapsed view: active routes " + Active(h.routes.routes));
        h.routes.Demo_Play();
        Engine.Frame(0.1f);
        Print("Demo_Play: levelNo " + GameManager.levelNo + ", scene " + Application.loadedLevelName + ", TRAIN_INDEX " + Route_Select_Inventory.TRAIN_INDEX + ", Total_Route_KM " + Route_Select_Inventory.Total_Route_KM);

        Engine.Reset();
        Console.WriteLine("== Driving scene");
        Scenes.Drive d = Scenes.LayDrive();
        Engine.Frame(0.1f);
        d.ai.isAITrainStart = true;
        d.ai.signalOnForUserTrain();
        GameManager.speed = 25;
        Drive(d, 1);
        Print("AI train at " + d.ai.transform.position + ", coaches at " + string.Join(" ", d.coaches.Select(c => c.transform.position)));
        Print("AI signal material " + d.ai.Signal_Obj.GetComponent<Renderer>().materials[0].name + ", red " + d.signalRed.activeSelf + ", green " + d.signalGreen.activeSelf);
        Print("Speed limits " + Limits() + "; wire offset " + d.wire.Train_Wires.transform.GetChild(0).GetComponent<Renderer>().material.mainTextureOffset.y);
        Print("IOClod on " + string.Join(", ", Descendants(d.scenery.transform).Where(t => t.GetComponent<IOClod>() != null).Select(t => t.name)));

        Send("OnTriggerEnter", d.checker, "Pantograph", "WireSensor", "Brush");
        Drive(d, 0.6f);
        Print("Checker: wires active " + d.wire.Train_Wires.activeSelf + ", attached " + (d.wire.Train_Wires.transform.parent != null) + ", brush isBrushUP " + d.brush.GetComponent<Animator>().GetBool("isBrushUP"));
        Send("OnTriggerExit", d.speedMarker, "SpeedSensor");
        Print("speedChanger passed: limits " + Limits());
        Send("OnTriggerEnter", d.player.gameObject, "LevelCrossing", "Checkpoint");
        Drive(d, 0.5f);
        Print("Crossing train at " + d.crossingTrain.transform.position + ", red " + d.crossingRed.activeSelf + ", green " + d.crossingGreen.activeSelf + "; checkpoints " + d.player.currentPoint);
        Send("OnTriggerEnter", d.checker, "Pantograph", "WireSensor", "Brush");
        Drive(d, 0.6f);
        Print("Checker: wires active " + d.wire.Train_Wires.activeSelf + ", attached at " + d.wire.Train_Wires.transform.localPosition + ", brush isBrushUP " + d.brush.GetComponent<Animator>().GetBool("isBrushUP"));
        Print("Tree at " + d.tree.transform.position + " faces " + d.tree.transform.rotation * Vector3.forward + ", camera at " + d.camera.transform.position + "; FPS label " + Engine.Labels.FirstOrDefault());

        Send("OnTriggerEnter", d.ai.gameObject, "PlayerTrain");
        Print("Crash: isgameOver " + d.player.isgameOver + ", blast at " + GameObject.Find("WFXMR_Nuke(Clone)").transform.position + ", train at " + d.player.transform.position);
        Drive(d, 0.6f);
        Vector3 aiAt = d.ai.transform.position;
        Drive(d, 3);
        Print("Game over " + GameManager.isGameOver + ", AI train stopped " + (d.ai.transform.position.z == aiAt.z) + ", blast gone " + (GameObject.Find("WFXMR_Nuke(Clone)") == null));
        Engine.Quit();
    }

    static void Drive(Scenes.Drive d, float seconds)
    {
        for (float t = 0; t < seconds - 0.01f; t += 0.1f)
        {
            d.player.transform.Translate(Vector3.forward * (GameManager.speed * 0.1f));
            Engine.Frame(0.1f);
        }
    }

    static void Send(string message, GameObject other, params string[] receivers)
    {
        foreach (string name in receivers) GameObject.Find(name).SendMessage(message, other.GetComponent<Collider>());
    }

    static string Limits()
    {
        return GameManager.speedLimit_Min + "-" + GameManager.speedLimit + " now, " + GameManager.NXT_speedLimit_Min + "-" + GameManager.NXT_speedLimit + " next";
    }

    static Transform[] Descendants(Transform t)
    {
        return Enumerable.Range(0, t.childCount).Select(t.GetChild).SelectMany(c => new[] { c }.Concat(Descendants(c))).ToArray();
    }

    static void Print(string what, params Text[] labels)
    {
        Console.WriteLine(what + (labels.Length == 0 ? "" : ": " + string.Join(" | ", labels.Select(l => l.text))));
    }

    static string Active(GameObject[] objects)
    {
        return string.Join(",", Enumerable.Range(0, objects.Length).Where(i => objects[i].activeSelf));
    }
}
