using System;
using System.IO;
using Net;
using UnityEngine;
using Xunit;

public class FrameworkTests
{
    [Fact]
    public void ConfigTablesLoadJsonArrays()
    {
        Start.Fresh();
        ConfigDataManager config = Util.Singleton<ConfigDataManager>.Instance;
        // Table lookups need Init first: the same name gives null before it, and an unknown name
        // still gives null after it.
        Assert.Null(config.getJsonFile("Craft"));
        config.Init();
        Assert.Null(config.getJsonFile("Unknown"));
        CraftDataDefine craft = Assert.Single(config.LoadJson<CraftDataDefine>(config.getJsonFile("Craft")));
        Assert.Equal(1001, craft.Item_ID);
        Assert.Equal("Forest", Assert.Single(config.LoadJson<QuestAreaDefine>(config.getJsonFile("QuestArea"))).AreaName);

        string empty = Path.Combine(AppContext.BaseDirectory, "Resources", "FileData", "Empty.json");
        // The empty file checks that LoadJson gives null rather than an empty list. The finally
        // block deletes it even when the assert fails, so the folder is left as it was.
        File.WriteAllText(empty, "");
        try { Assert.Null(config.LoadJson<CraftDataDefine>("Empty")); }
        finally { File.Delete(empty); }
    }

    [Fact]
    public void ResourceListCompletesOnlyWhenRead()
    {
        Start.Fresh();
        LoadResManager res = Util.Singleton<LoadResManager>.Instance;
        res.LoadRes();
        Assert.True(res.m_bComplete);

        bool called = false;
        // A missing file must log an ERROR line and never run the completion callback.
        string log = Start.Log(() => Util.Singleton<Engine.AssetLoadManager>.Instance.LoadAssetData(() => called = true, "Missing.txt"));
        Assert.False(called);
        Assert.Contains("ERROR", log);
    }

    [Fact]
    public void NetworkQueueSendsByConnectionAndDispatchesToHandlers()
    {
        Start.Fresh();
        NetworkMsgManager net = new GameObject("net").AddComponent<NetworkMsgManager>();
        Assert.Same(net, NetworkMsgManager.Instance);
        net.sendMsg(new RequestMsgBase(10, RequestMsgBase.HTTP_REQUEST_ACTION));
        net.sendMsg(new RequestMsgBase(11, 0));
        // Message 10 carries HTTP_REQUEST_ACTION and is sent before login. Message 11 carries 0
        // and is not sent in this frame, nor in the frame after startLogin, while 12, sent after
        // login, is.
        string log = Start.Log(() => Scene.Run(0.1f));
        Assert.Contains("[net] send 10", log);
        Assert.DoesNotContain("[net] send 11", log);

        net.startLogin();
        net.sendMsg(new RequestMsgBase(12, 0));
        log = Start.Log(() => Scene.Run(0.1f));
        Assert.Contains("[net] send 12", log);
        Assert.DoesNotContain("[net] send 11", log);

        string got = "";
        // Trace: "b" replaces "a" for op 5, so the first dispatch adds only "b". The KEEPALIVE
        // dispatch adds no "k", and after DetachParseFun(5) op 5 adds nothing, leaving "b".
        net.RegParseFun(m => got += "a", 5);
        net.RegParseFun(m => got += "b", 5);
        net.RegParseFun(m => got += "k", (int)OpCode.KEEPALIVE);
        net.DistributedResponse(new ResponseMsgBase(5));
        net.DistributedResponse(new ResponseMsgBase((int)OpCode.KEEPALIVE));
        net.DetachParseFun(5);
        net.DistributedResponse(new ResponseMsgBase(5));
        Assert.Equal("b", got);
    }

    [Fact]
    public void ReconnectRunsOnceUntilReset()
    {
        Start.Fresh();
        NetworkMsgManager net = new GameObject("net").AddComponent<NetworkMsgManager>();
        // ReConnect does nothing until a timeout in the main scene. It then reconnects once, and
        // Reset clears the flag and sets m_LiftNum to 5.
        net.ReConnect();
        Assert.False(net.m_IsReconnect);
        net.m_sceneInd = (int)AppConst.SceneEnum.main;
        net.ConnectTimeOut();
        Assert.False(NetManager.Instance.IsConnected());
        net.ReConnect();
        Assert.True(net.m_IsReconnect);
        Assert.True(NetManager.Instance.IsConnected());
        net.Reset();
        Assert.False(net.m_IsReconnect);
        Assert.Equal(5, net.m_LiftNum);
    }

    [Fact]
    public void GridViewSceneLoadAndTimedTask()
    {
        Start.Fresh();
        Scene.RegisterPrefabs();
        GameObject area = new GameObject("area");
        area.AddComponent<BoxCollider>().size = new Vector3(12, 0, 8);
        GameObject house = new GameObject("house") { tag = "Building" };
        house.transform.SetParent(area.transform);
        house.transform.localScale = new Vector3(3, 1, 1);
        house.AddComponent<MeshRenderer>();
        ReDataCityView grid = area.AddComponent<ReDataCityView>();
        // A single frame of Scene.Step is enough for the grid view to add 24 children beside the
        // house and fill 5 entries in m_EmpPos.
        Host.Frame(Scene.Step);
        Assert.Equal(1 + 24, area.transform.childCount);
        Assert.Equal(5, grid.m_EmpPos.Count);
        Assert.NotEmpty(grid.mAStarController.PeopleGoToWithNode(new Vector3(-4, 0, -2), new Vector3(2, 0, -2)));

        Assert.Contains("[scene] load main", Start.Log(() => Util.Singleton<SceneManager>.Instance.LoadSceneAsync("main")));
        int runs = 0;
        // DoAction runs Action at once, a single time, without waiting on any timer.
        new TimeTask { Action = () => runs++ }.DoAction();
        Assert.Equal(1, runs);
    }
}
