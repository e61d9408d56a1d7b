using UnityEngine;
using Xunit;

public class DrivingTests : SceneTest
{
    [Fact]
    public void AddingComponentPutsIOClodOnChildrenAndGrandchildrenWithMeshes()
    {
        AddingComponent adder = Add<AddingComponent>();
        adder.add = true;
        GameObject child = new GameObject("child");
        child.AddComponent<MeshRenderer>();
        child.transform.SetParent(adder.transform);
        GameObject grandchild = new GameObject("grandchild");
        grandchild.AddComponent<MeshRenderer>();
        grandchild.transform.SetParent(child.transform);
        GameObject bare = new GameObject("bare");
        bare.transform.SetParent(child.transform);

        adder.gameObject.SetActive(true);

        Assert.NotNull(child.GetComponent<IOClod>());
        Assert.NotNull(grandchild.GetComponent<IOClod>());
        Assert.Null(bare.GetComponent<IOClod>());
    }

    [Fact]
    public void WireTextureOffsetMovesOnWithTheTrainSpeed()
    {
        Wire wire = Add<Wire>();
        wire.gameObject.AddComponent<Rigidbody>();
        wire.gameObject.AddComponent<Animator>();
        wire.Train_Wires = new GameObject("wires");
        Renderer[] rend = { Add<MeshRenderer>(), Add<MeshRenderer>() };
        Set(wire, "rend", rend);
        wire.gameObject.SetActive(true);
        GameManager.speed = 2;

        Engine.Run(0.3f, 0.1f);

        Assert.Equal(-0.6f, rend[0].material.mainTextureOffset.y, 3);
        Assert.Equal(-0.6f, rend[1].material.mainTextureOffset.y, 3);
    }

    [Fact]
    public void SpeedChangerStepsToTheLastPairOncePerThreeSeconds()
    {
        SpeedChanger changer = Add<SpeedChanger>();
        changer.Speed_MIN_VAL = new[] { 10, 20, 30, 40 };
        changer.Speed_MAX_VAL = new[] { 50, 60, 70, 80 };
        changer.gameObject.SetActive(true);
        Engine.Frame(0.1f);
        Collider marker = Tagged("speedChanger").GetComponent<Collider>();

        changer.gameObject.SendMessage("OnTriggerExit", marker);
        changer.gameObject.SendMessage("OnTriggerExit", marker);
        Assert.Equal(60, GameManager.speedLimit);
        Assert.Equal(30, GameManager.NXT_speedLimit_Min);

        for (int i = 0; i < 3; i++)
        {
            Engine.Run(3, 0.5f);
            changer.gameObject.SendMessage("OnTriggerExit", marker);
        }
        Assert.Equal(30, GameManager.speedLimit_Min);
        Assert.Equal(70, GameManager.speedLimit);
        Assert.Equal(40, GameManager.NXT_speedLimit_Min);
        Assert.Equal(80, GameManager.NXT_speedLimit);
    }
}
