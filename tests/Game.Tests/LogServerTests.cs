using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json.Nodes;
using System.Threading;
using FF.GameLog.Server;
using UnityEngine;
using Xunit;

// J39 telemetry and the L1 send rules (FENVOLIA.Backend.AppServer) that every server call rests on, through the
// log server (FF.GameLog.Server.LogServer), a MonoBehaviour on the host's frame loop.
[Collection("Engine")]
public class LogServerTests
{
    [Serializable]
    public class TapData : FF.GameLog.LogData.BaseData { public int n; }

    /// <summary>The log server as EntitasSystem.Start adds it, its BaseURL the config's logUrl (as StartContext.SetServerMode sets it).</summary>
    static LogServer NewLogServer()
    {
        TestRun.Ready();
        var config = new Meta.LocalConfigService();
        config.Load();
        var log = new GameObject("LogServer").AddComponent<LogServer>();
        log.BaseURL = config.LocalConfig.GetGameLogBaseURLFor(config.LocalConfig.defaultServerMode);
        return log;
    }

    /// <summary>Runs frames until the condition holds; while a request is in flight the frames wait a little for the answer.</summary>
    static bool Until(FENVOLIA.Backend.AppServer s, Func<bool> condition, int maxFrames)
    {
        var wall = DateTime.UtcNow.AddSeconds(20);
        for (int i = 0; i < maxFrames && DateTime.UtcNow < wall; i++)
        {
            if (condition()) return true;
            if (s.IsSendingRequest) Thread.Sleep(2);
            HostLoop.RunFrame();
        }
        return condition();
    }

    static List<string> CaptureLog()
    {
        var lines = new List<string>();
        Application.logMessageReceived += (text, stack, type) => { lock (lines) lines.Add(text); };
        return lines;
    }

    static int Count(List<string> lines, string s) { lock (lines) return lines.Count(l => l.Contains(s)); }

    [Fact]
    public void GameLogsGoToTheLogServerAsOneBatchAndOneTimeLogsOnce()
    {
        var data = HostRun.StartData;
        TestRun.Stop();
        using var server = new GameServer.GameServerStandIn(data, TestRun.Port).Start();
        var log = NewLogServer();
        Contexts.sharedInstance.start.ReplaceStartBackendService(null, log, null);
        PlayerPrefs.DeleteKey("GameLog/common_installed");

        FF.GameLog.GameLog.Log(new FF.GameLog.LogData.common_installed("JP"), true);
        FF.GameLog.GameLog.Log(new FF.GameLog.LogData.common_installed("KR"), true);
        log.EnqueueCommonLog("stage_finish", new TapData { n = 2 });

        Assert.True(Until(log, () => server.Logs.Count > 0 && !log.IsSendingRequest, 300), "no log post reached the server");
        HostLoop.RunFrames(20);
        Assert.Equal(new[] { "POST log/gamelog/sendCommons" }, server.Requests.Where(r => r.Contains("log/")).ToArray());
        var logs = JsonNode.Parse(server.Logs.Single())["prmFunc"]["logs"].AsArray();
        Assert.Equal(new[] { "common_installed", "stage_finish" }, logs.Select(l => (string)l["name"]).ToArray());
        Assert.Equal("JP", (string)JsonNode.Parse((string)logs[0]["datastr"])["country"]);
        Assert.Equal(2, (int)JsonNode.Parse((string)logs[1]["datastr"])["n"]);
        Contexts.sharedInstance.start.ReplaceStartBackendService(null, null, null);
        UnityEngine.Object.Destroy(log.gameObject);
        HostLoop.RunFrame();
    }

    static TestRun.Responder CecServer(string cec) => TestRun.Responder.Json("{\"time\":1,\"cec\":\"" + cec + "\",\"em\":\"\"}");

    [Fact]
    public void ServerNotReadyIsRetriedFiveTimesFiveSecondsApartThenAlerts()
    {
        var lines = CaptureLog();
        using var server = CecServer("CMDERR_SERVER_NOT_READY");
        var log = NewLogServer();
        log.EnqueueCommonLog("stage_start", new TapData { n = 1 });

        Assert.True(Until(log, () => server.Hits == 1 && log.HasRetryInDelay, 300));
        var answered = Time.unscaledTime;
        Assert.True(Until(log, () => log.IsSendingRequest, 300));
        Assert.InRange(Time.unscaledTime - answered, 5f - 0.05f, 5f + 0.05f);

        Assert.True(Until(log, () => Count(lines, "GameLog.LogServer:OpenL1ErrorAlert - NO_RESP, RETRY_COUNT_EXCEEDED") == 1, 1200));
        Assert.Equal(6, server.Hits);
        HostLoop.RunFrames(200);
        Assert.Equal(6, server.Hits);
        UnityEngine.Object.Destroy(log.gameObject);
        HostLoop.RunFrame();
    }

    [Fact]
    public void FatalCmdErrorOpensOneAlertAtATime()
    {
        var lines = CaptureLog();
        using var server = CecServer("CMDERR_UNHANDLED");
        var log = NewLogServer();
        log.EnqueueCommonLog("stage_start", new TapData { n = 1 });
        Assert.True(Until(log, () => server.Hits == 1 && !log.IsSendingRequest, 300));
        log.EnqueueCommonLog("stage_finish", new TapData { n = 2 });
        Assert.True(Until(log, () => server.Hits == 2 && !log.IsSendingRequest, 300));

        Assert.Equal(2, Count(lines, "FATAL - SERVER_BUG - CMDERR_UNHANDLED"));
        Assert.Equal(1, Count(lines, "GameLog.LogServer:OpenL1ErrorAlert - FATAL"));
        Assert.False(log.HasRetryInDelay);
        UnityEngine.Object.Destroy(log.gameObject);
        HostLoop.RunFrame();
    }

    [Fact]
    public void OfflineSendIsParkedBehindAConnectionAlert()
    {
        var lines = CaptureLog();
        using var server = CecServer("OK");
        var log = NewLogServer();
        Application.internetReachability = NetworkReachability.NotReachable;
        try
        {
            log.EnqueueCommonLog("stage_start", new TapData { n = 1 });
            HostLoop.RunFrames(200);
        }
        finally { Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork; }
        Assert.Equal(0, server.Hits);
        Assert.Equal(1, Count(lines, "GameLog.LogServer:OpenL1ErrorAlert - NO_CONNECTION, INTERNET_NOT_CONNECTED"));
        Assert.False(log.HasRetryInDelay);
        UnityEngine.Object.Destroy(log.gameObject);
        HostLoop.RunFrame();
    }
}
