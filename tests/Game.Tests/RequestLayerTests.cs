/*
 * Sends RpcBase requests to the test server object and pumps the engine with Engine.RunUntil until
 * a condition holds within the given limit. The tests cover these cases: loading the static
 * tables, running requests one after another (checked through the server's Received hook), popups
 * for text and non-zero ret replies, and reconnecting after a closed port. Reply sets what the
 * server answers for one action.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using UnityEngine;
using Xunit;

/// <summary>
/// The request layer through RpcBase against the game-server stand-in on a free loopback port:
/// the static tables load through RpcGetconstinfo, requests run one at a time, error replies show their popup
/// and the first three quit, an unreachable server retries after the reconnect popup. Each test
/// may lay its own replies over the shipped set.
/// </summary>
public class RequestLayerTests : GameTest
{
    /// <summary>
    /// StartCoroutine returns at once, so this wrapper runs the routine to its end and only then
    /// calls done, which lets a test wait on a flag.
    /// </summary>
    static IEnumerator Then(IEnumerator routine, Action done)
    {
        yield return Main.instance.StartCoroutine(routine);
        done();
    }

    /// <summary>
    /// Returns null when no PopUpUI is under Main, and the tests use that to see a popup closed.
    /// </summary>
    static PopUpUI Popup()
    {
        return Main.instance.GetComponentInChildren<PopUpUI>();
    }

    [Fact]
    public void StaticTablesLoadThroughGetconstinfo()
    {
        bool done = false;
        Main.instance.StartCoroutine(Then(StaticData.Instance.Init(), () => done = true));

        Assert.True(Engine.RunUntil(() => done, 10));
        StaticData data = StaticData.Instance;
        Assert.Equal("Warrior", data.HeroInfoDataDictionary[101].name);
        Assert.Equal(10102, data.StageInfoDataDictionary[10101].nextStage);
        Assert.Equal(100, data.LevelInfoDataDictionary.Count);
        Assert.Equal(3, data.VipInfoDictionary[3].vipLevel);
        Assert.Equal("hero_warrior", data.HeromovementDictionary[1].model);
        Assert.Equal(3, data.SkillRecordList["attack_101"].Count);
    }

    [Fact]
    public void RequestsRunOneAtATimeInOrder()
    {
        List<RpcGetconstinfo> rpcs = new List<RpcGetconstinfo> { new RpcGetconstinfo(), new RpcGetconstinfo(), new RpcGetconstinfo() };
        List<string> seen = new List<string>();
        // The lock stops the handler and the test from touching seen at the same moment.
        server.Received += (act, pd) =>
        {
            lock (seen)
            {
                int k = seen.Count;
                // For arrival k, "in turn" needs the previous request answered and this one not
                // yet answered: if the second request reaches the server while rpcs[0].getInfoData
                // is still null, it records "overlap".
                seen.Add((k == 0 || rpcs[k - 1].getInfoData != null) && rpcs[k].getInfoData == null ? "in turn" : "overlap");
            }
        };
        foreach (RpcGetconstinfo rpc in rpcs)
            rpc.GetRequest();

        Assert.True(Engine.RunUntil(() => rpcs[2].getInfoData != null, 10));
        Assert.Equal(new[] { "in turn", "in turn", "in turn" }, seen);
        // Once all three have finished, no request is left waiting in rpcList.
        Assert.Empty(RpcBase.rpcList);
    }

    [Theory]
    [InlineData("errorVersion", "版本有更新，请重新进入游戏", true)]
    [InlineData("needSync", "已有相同账号登陆游戏，请核查后重新进入游戏", true)]
    [InlineData("stop", "服务器维护中", true)]
    [InlineData("error:no such hero", "错误: error:no such hero", false)]
    public void TextRepliesShowTheirPopup(string reply, string popupText, bool quits)
    {
        Reply("Index.getConstInfo", reply);
        RpcGetconstinfo rpc = new RpcGetconstinfo();
        rpc.GetRequest();

        Assert.True(Engine.RunUntil(() => Popup() != null, 10));
        Assert.Equal(popupText, Popup().centralLabel.text);
        Click(Popup().btnOK.gameObject);
        Assert.Null(Popup());
        // The first three replies quit. The "error:" reply does not, and it keeps the text after
        // its prefix in rpc.error, while the quitting replies leave error null.
        Assert.Equal(quits, Engine.QuitRequested);
        Assert.Null(rpc.getInfoData);
        Assert.Equal(quits ? null : "no such hero", rpc.error);
    }

    [Fact]
    public void NonZeroRetShowsTheServiceError()
    {
        Reply("user.arenaAward", "{\"ret\": 2, \"retmsg\": \"busy\"}");
        // Setting lastAward first lets the later check show that the failed reply left the profile
        // untouched.
        Profile.Instance.userArena.lastAward = 1;
        RpcArenaaward rpc = new RpcArenaaward();
        rpc.GetRequest();

        Assert.True(Engine.RunUntil(() => Popup() != null, 10));
        Assert.Equal("服务错误(busy)", Popup().centralLabel.text);
        Assert.Equal(1, Profile.Instance.userArena.lastAward);
        Click(Popup().btnOK.gameObject);
        Assert.False(Engine.QuitRequested);
    }

    [Fact]
    public void UnreachableServerRetriesAfterTheReconnectPopup()
    {
        // Port 0 has the system pick a free port, and stopping the listener leaves nothing on it,
        // so the request fails to connect.
        TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        RpcBase.url = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
        probe.Stop();
        RpcGetconstinfo rpc = new RpcGetconstinfo();
        rpc.GetRequest();

        Assert.True(Engine.RunUntil(() => Popup() != null, 10));
        Assert.Equal("与服务器断开连接！是否重连？", Popup().centralLabel.text);
        // The url is restored before OK is clicked so the retry reaches the server, and reconnect
        // then counts that one retry.
        RpcBase.url = server.Url;
        UICamera.Click(Popup().btnOK.gameObject);

        Assert.True(Engine.RunUntil(() => rpc.getInfoData != null, 10));
        Assert.Equal(1, rpc.reconnect);
        Assert.False(Engine.QuitRequested);
    }
}
