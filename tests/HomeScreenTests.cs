/*
 * Xunit tests of the home screen: route cards and route list texts, picking a route, the
 * show-all-routes toggle and demo play. Each lays the home scene, runs a 0.1 s frame, calls the
 * screen's button methods and checks which objects are active, texture names, texts, PlayerPrefs
 * and Route_Select_Inventory statics.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class HomeScreenTests : SceneTest
{
    /// <summary>
    /// Returns the indexes of active objects, so each assert compares shown slots as a plain int
    /// array; none active gives an empty array.
    /// </summary>
    static int[] Active(GameObject[] objects) { return Enumerable.Range(0, objects.Length).Where(i => objects[i].activeSelf).ToArray(); }

    [Fact]
    public void RouteCardsShowTheirAssetsText()
    {
        Scenes.Home h = Scenes.LayHome();
        Engine.Frame(0.1f);

        Assert.Equal(new[] { "Satabdi Express", "Rajdhani Express" }, h.cards.TrainName_TXT.Select(t => t.text));
        Assert.Equal("12951", h.cards.TrainNumber_TXT[1].text);
        Assert.Equal("Mumbai - Delhi", h.cards.TrainRoute_TXT[1].text);
        Assert.Equal("1384 km", h.cards.RouteKM_TXT[1].text);
        // The base class sets the frame rate to -1 first, so the 30 here comes from laying the
        // home screen and running a frame.
        Assert.Equal(30, Application.targetFrameRate);
    }

    [Fact]
    public void RouteListShowsEachTrainTypesNameAndKm()
    {
        Scenes.Home h = Scenes.LayHome();
        Engine.Frame(0.1f);

        Assert.Equal("Delhi - Kalka", h.routes.Satabdi_RouteName_TXT[3].text);
        Assert.Equal("267 km", h.routes.Satabdi_RouteKM_TXT[3].text);
        Assert.Equal("Sealdah - Delhi 1449 km", h.routes.Duranto_RouteName_TXT[0].text + " " + h.routes.Duranto_RouteKM_TXT[0].text);
        Assert.Equal("Patna - Delhi 997 km", h.routes.Garibrath_RouteName_TXT[0].text + " " + h.routes.Garibrath_RouteKM_TXT[0].text);
        Assert.Equal("Mumbai - Delhi 1384 km", h.routes.Rajdhani_RouteName_TXT[0].text + " " + h.routes.Rajdhani_RouteKM_TXT[0].text);
    }

    [Fact]
    public void PickedRouteAloneIsShownAndKeptForTheNextStart()
    {
        Scenes.Home h = Scenes.LayHome();
        Engine.Frame(0.1f);
        h.routes.routeSelection(3);

        Assert.Equal(new[] { 3 }, Active(h.routes.routes));
        Assert.Equal(new[] { 3 }, Active(h.routes.Glow));
        // The picked route is expected to survive Engine.Reset and show alone on a freshly laid
        // home screen, with its first child hidden.
        Engine.Reset();
        h = Scenes.LayHome();
        Engine.Frame(0.1f);
        Assert.Equal(new[] { 3 }, Active(h.routes.routes));
        Assert.False(h.routes.routes[3].transform.GetChild(0).gameObject.activeSelf);
    }

    [Fact]
    public void ShowAllRoutesToggleFlipsTheViewAndItsImage()
    {
        Scenes.Home h = Scenes.LayHome();
        Engine.Frame(0.1f);
        h.routes.routeSelection(1);

        // The first call shows all five routes, sets the Route_On image and plays the click sound.
        h.routes.All_Route_Diaplay();
        Engine.Frame(0.1f);
        Assert.Equal(new[] { 0, 1, 2, 3, 4 }, Active(h.routes.routes));
        Assert.Equal("Route_On", h.routes.Route_BT.texture.name);
        Assert.True(h.sound.Click_Sound.isPlaying);

        // The second call writes 0 to All_Route_Enable and shows only the picked route 1 again.
        h.routes.All_Route_Diaplay();
        Engine.Frame(0.1f);
        Assert.Equal(0, PlayerPrefs.GetInt("All_Route_Enable"));
        Assert.Equal(new[] { 1 }, Active(h.routes.routes));
        Assert.Equal("Route_Off", h.routes.Route_BT.texture.name);
        // Setting the pref directly changes the image on the next frame, so the image follows the
        // pref each frame, not only the button.
        PlayerPrefs.SetInt("All_Route_Enable", 1);
        Engine.Frame(0.1f);
        Assert.Equal("Route_On", h.routes.Route_BT.texture.name);
    }

    [Fact]
    public void DemoPlayLoadsLevelZeroAndUpdateTakesThatLevelsSatabdiRoute()
    {
        Scenes.Home h = Scenes.LayHome();
        // levelNo 3 before the first frame gives 267 km, the fourth Satabdi route (Delhi - Kalka
        // at index 3 in the list test).
        GameManager.levelNo = 3;
        Engine.Frame(0.1f);
        Assert.Equal(267, Route_Select_Inventory.Total_Route_KM);

        // Demo_Play sets levelNo to 0, loads the Loading level and sets TRAIN_INDEX to 1; the
        // following frame then takes 195 km, level 0's route.
        h.routes.Demo_Play();
        Engine.Frame(0.1f);
        Assert.Equal(0, GameManager.levelNo);
        Assert.Equal("Loading", Application.loadedLevelName);
        Assert.Equal(1, Route_Select_Inventory.TRAIN_INDEX);
        Assert.Equal(195, Route_Select_Inventory.Total_Route_KM);
    }
}
