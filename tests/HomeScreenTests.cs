using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class HomeScreenTests : SceneTest
{
    [Fact]
    public void HomeManagerFillsEachRouteCardFromItsAsset()
    {
        HomeManager home = Add<HomeManager>();
        home.trainroutedetail = new[]
        {
            new TrainRouteInformation { train_name = "Express", train_number = "12001", train_route = "A - B", train_KM = "450" },
        };
        home.TrainName_TXT = new[] { Add<Text>() };
        home.TrainNumber_TXT = new[] { Add<Text>() };
        home.TrainRoute_TXT = new[] { Add<Text>() };
        home.RouteKM_TXT = new[] { Add<Text>() };
        home.gameObject.SetActive(true);

        Engine.Frame(0.1f);

        Assert.Equal("Express", home.TrainName_TXT[0].text);
        Assert.Equal("12001", home.TrainNumber_TXT[0].text);
        Assert.Equal("A - B", home.TrainRoute_TXT[0].text);
        Assert.Equal("450", home.RouteKM_TXT[0].text);
        Assert.Equal(30, Application.targetFrameRate);
    }
}
