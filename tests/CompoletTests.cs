using System;
using OMRON.Compolet.CIP;
using Xunit;

public class CompoletTests
{
    private static Compolet Create(string modelType)
    {
        Compolet.settingsModelType = modelType;
        Compolet compolet = new Compolet();
        compolet.GetActiveCompoletInstance().Variables.Add("Speed", 12);
        compolet.GetActiveCompoletInstance().Variables.Add("Count", 3);
        return compolet;
    }

    [Fact]
    public void PicksTheInstanceOfItsModel()
    {
        Assert.IsType<CJ2Compolet>(Create("CJ2").GetActiveCompoletInstance());
        Assert.IsType<NE1SCompolet>(Create("NE1S").GetActiveCompoletInstance());
        Assert.IsType<NJCompolet>(Create("NJ").GetActiveCompoletInstance());
        // Model names match case-sensitively, so "nj" is rejected with this message.
        Exception e = Assert.Throws<Exception>(() => Create("nj"));
        Assert.Equal("No valid modelType Selected", e.Message);
    }

    [Fact]
    public void SetCommunicationOpensTheInstance()
    {
        Compolet compolet = Create("NJ");
        Assert.True(compolet.SetCommunication(2, "127.0.0.1"));
        CIPPlcCompolet plc = compolet.GetActiveCompoletInstance();
        Assert.Equal(2, plc.LocalPort);
        Assert.Equal("127.0.0.1", plc.PeerAddress);
        Assert.False(plc.UseRoutePath);
        Assert.Equal(ConnectionType.UCMM, plc.ConnectionType);
        // These fixed settings come from SetCommunication itself, not from its arguments.
        Assert.Equal(800L, plc.ReceiveTimeLimit);
        Assert.True(plc.Active);
        // SetCommunication also records port and peer in the static Globals.
        Assert.Equal(2, Globals.LocalPort);
        Assert.Equal("127.0.0.1", Globals.PeerAddress);
    }

    [Fact]
    public void EnumerateAllTagsKeepsTheControllersOrder()
    {
        Assert.Equal(new[] { "Speed", "Count" }, Create("CJ2").EnumerateAllTags());
    }

    [Fact]
    public void ReadMultipleTagsAnswersInTheOrderAsked()
    {
        // Missing is not in the table, yet its slot stays, as null, so results line up with the
        // names asked.
        Assert.Equal(new object[] { 3, null, 12 }, Create("NE1S").ReadMultipleTags(new[] { "Count", "Missing", "Speed" }));
    }

    [Fact]
    public void DisposeReleasesTheInstance()
    {
        Compolet compolet = Create("NJ");
        compolet.Dispose();
        // After Dispose the active instance is gone, and asking for it throws.
        Exception e = Assert.Throws<Exception>(() => compolet.GetActiveCompoletInstance());
        Assert.StartsWith("NJCompoletInstance null reference", e.Message);
    }
}
