using System;
using System.Net;
using System.Net.Sockets;

/// <summary>The engine stand-in keeps the first StreamingAssets folder it finds, so the run's config (pointing at one
/// port on 127.0.0.1) is written once, and every server a test starts listens on that port.</summary>
static class TestRun
{
    public static readonly int Port = FreePort();

    static readonly object Once = Setup();

    static int FreePort()
    {
        var l = new TcpListener(IPAddress.Loopback, 0);
        l.Start();
        var p = ((IPEndPoint)l.LocalEndpoint).Port;
        l.Stop();
        return p;
    }

    static object Setup()
    {
        Environment.SetEnvironmentVariable("UNITY_STREAMING_ASSETS", HostRun.RunStreamingAssets(HostRun.FindUp("StreamingAssets"), Port));
        global::Build.LoadBuildInfo();
        return new object();
    }

    /// <summary>buildinfo.json loaded as GameInit.Awake does, and the config files in place.</summary>
    public static void Ready() => _ = Once;
}
