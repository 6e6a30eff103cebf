using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using Xunit;

/// <summary>The engine stand-in keeps the first StreamingAssets folder it finds, so the run's config (pointing at one
/// port on 127.0.0.1) is written once, and every server a test starts listens on that port.</summary>
static class TestRun
{
    public static readonly int Port = GameServer.GameServerStandIn.FreePort();

    static readonly object Once = Setup();

    static object Setup()
    {
        Environment.SetEnvironmentVariable("UNITY_STREAMING_ASSETS", HostRun.RunStreamingAssets(HostRun.FindUp("StreamingAssets"), Port));
        var persistent = Path.Combine(Path.GetTempPath(), "host-persistent-" + Port);
        Directory.CreateDirectory(persistent);
        Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA", persistent);
        global::Build.LoadBuildInfo();
        UnityEngine.AssetFactory.CustomLoader = HostRun.LoadPrefab; // what the build's assets hold (the bundle map), from the first load on
        return new object();
    }

    /// <summary>buildinfo.json loaded as GameInit.Awake does, the config files in place, PlayerPrefs kept for this run only.</summary>
    public static void Ready() => _ = Once;

    /// <summary>A new install and start of the program in this process, for a test that runs the whole launch: no account
    /// kept, empty contexts, the bootstrap objects' once-per-process guards down. The Start context keeps its listener
    /// entity: the world's badge systems unregister from it when they are finalized.</summary>
    public static void FreshStart()
    {
        UnityEngine.PlayerPrefs.DeleteAll();
        var contexts = Contexts.sharedInstance;
        foreach (var c in contexts.allContexts) if (c != contexts.start) c.Reset();
        foreach (var e in contexts.start.GetEntities()) if (!e.isStartListener) e.Destroy();
        foreach (var t in new[] { typeof(EntitasSystem), typeof(FF.GameInit) })
            t.GetField("_created", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, false);
    }

    static GameServer.GameServerStandIn _run;
    static string _runData, _runBot;

    /// <summary>The program started as the README's start does (HostRun.Start on the server stand-in's data folder,
    /// stubs/GameServer/data/start unless another is named) and run to its lobby (MainMenuViewReady). The tests that act
    /// from the same start share one run (one left elsewhere, at the title, is played on to the lobby); a test that
    /// needs a start of its own names its data (or calls Stop first). With a play bot script (HostRun.Bot) the bot
    /// touches in the player's place.</summary>
    public static GameServer.GameServerStandIn Lobby(string data = null, string bot = null)
    {
        data ??= HostRun.StartData;
        var start = Contexts.sharedInstance.start;
        bool AtLobby() => start.hasStartLaunchState && start.startLaunchState.Value >= global::Start.LaunchState.MainMenuViewReady;
        if (_run == null || _runData != data || _runBot != bot) Start(data, bot);
        else HostRun.Hooks(); // a test of its own may have set other hooks in the meantime
        if (AtLobby()) return _run;
        FramesUntil(AtLobby, TimeSpan.FromMinutes(2));
        Xunit.Assert.True(AtLobby(), "LaunchState stopped at " + (start.hasStartLaunchState ? start.startLaunchState.Value.ToString() : "-"));
        HostRun.RunFrames(10);
        return _run;
    }

    /// <summary>The program started anew as the README's start does, left at its first frames (for a test that plays the
    /// launch itself: the consent popups, the title): the shared run from here on.</summary>
    public static GameServer.GameServerStandIn Start(string data = null, string bot = null)
    {
        Stop();
        FreshStart();
        HostRun.Bot = bot;
        _run = HostRun.Start(_runData = data ?? HostRun.StartData, Port);
        _runBot = bot;
        HostRun.RunFrames(5); // EntitasSystem.Start sets the first launch state
        return _run;
    }

    static readonly System.Collections.Concurrent.ConcurrentQueue<string> s_log = Listen();

    static System.Collections.Concurrent.ConcurrentQueue<string> Listen()
    {
        var q = new System.Collections.Concurrent.ConcurrentQueue<string>();
        UnityEngine.Application.logMessageReceived += (text, stack, type) =>
        {
            if (type == UnityEngine.LogType.Exception || type == UnityEngine.LogType.Error) q.Enqueue(type + ": " + text + "\n" + stack);
        };
        return q;
    }

    /// <summary>The exceptions and errors the program has logged since the last call (a test reads them after acting).</summary>
    public static string[] Errors()
    {
        var l = new System.Collections.Generic.List<string>();
        while (s_log.TryDequeue(out var e)) l.Add(e);
        return l.ToArray();
    }

    /// <summary>The phone's back key, pressed: the game's back-key handler (AndroidBackbuttonPressedEventHandler) takes it on
    /// the next frame and hands it to an open tooltip, else the top window of the menu stack, else the tab bar.</summary>
    public static void Back()
    {
        UnityEngine.Input.PressKey(UnityEngine.KeyCode.Escape);
        HostRun.RunFrames(1);
    }

    /// <summary>The window on top of the menu stack, no loading window over it, is left by what the player presses on it
    /// (press: a touch on its back or close button; by default the phone's back key, Back); it is gone and the menu under
    /// it (under; null: none, the lobby) is on top again.</summary>
    public static void Leave(UI.MenuUI window, Action press = null, UI.MenuUI under = null)
    {
        var stack = UIBattle.Instance.GetMenuUIStack();
        Assert.Same(window.gameObject, stack.Last());
        Assert.False(UIBattle.Instance.IsAnyLoadingWindowOpened(), "a loading window covers " + window.name);
        (press ?? Back)();
        HostRun.RunFrames(3);
        Assert.False(window, window.name + " is still open");
        Assert.Same(under?.gameObject, stack.LastOrDefault());
    }

    /// <summary>A player's touch on what stands at path under root ("" root itself), held for hold frames (HostRun.Touch):
    /// it is shown, not under a window above it, and takes the touch.</summary>
    public static void Touch(UnityEngine.Component root, string path = "", int hold = 0)
    {
        var at = Shown(root, path);
        Assert.True(HostRun.Touch(at.gameObject, hold), at.name + " takes no touch");
    }

    /// <summary>A player's swipe on what stands at path under root, by the given offset (HostRun.Drag): it is shown, not
    /// under a window above it, and takes the drag.</summary>
    public static void Swipe(UnityEngine.Component root, string path, UnityEngine.Vector2 by)
    {
        var at = Shown(root, path);
        Assert.True(HostRun.Drag(at.gameObject, by), at.name + " takes no drag");
    }

    static UnityEngine.Transform Shown(UnityEngine.Component root, string path)
    {
        var at = path == "" ? root.transform : root.transform.Find(path);
        Assert.True(at != null, root.name + " holds no " + path);
        Assert.True(at.gameObject.activeInHierarchy, at.name + " is hidden");
        // a window of the menu stack under its top one is covered by it: no touch lands there
        var stack = UIBattle.Instance != null ? UIBattle.Instance.GetMenuUIStack().ToList() : new System.Collections.Generic.List<UnityEngine.GameObject>();
        Assert.True(!stack.SkipLast(1).Any(w => at.IsChildOf(w.transform)), at.name + " is under " + stack.LastOrDefault()?.name);
        return at;
    }

    /// <summary>A touch on the lobby's tab bar: that tab's toggle.</summary>
    public static void Tab(ui.MainTabIndex tab) => Touch(UnityEngine.Object.FindObjectOfType<ui.MainTabToggleBar>(), "_toggles" + (int)tab);

    /// <summary>Ends the shared run, if one is up: the game quits, its objects go, and the next start is as on a new install.</summary>
    public static void Stop()
    {
        HostRun.Bot = null;
        if (_run == null) return;
        UnityEngine.HostLoop.Shutdown();
        foreach (var go in UnityEngine.Object.FindObjectsOfType<UnityEngine.GameObject>()) if (go.transform.parent == null) UnityEngine.Object.DestroyImmediate(go);
        // the ended program's scene listeners go with it (EntitasSystem, kept for the program's life, never removes its own)
        foreach (var e in new[] { "sceneLoaded", "sceneUnloaded", "activeSceneChanged" })
            typeof(UnityEngine.SceneManagement.SceneManager).GetField(e, System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Static).SetValue(null, null);
        FreshStart();
        _run.Dispose();
        _run = null;
    }

    /// <summary>The start run's game-data file (stubs/GameServer/data/start/gd/cli/gd1.json) with the tables of a test's own file
    /// (tests/Game.Tests/data/{relPath}, "fileObjs") in place of those of the same names, or added.</summary>
    public static string StartGameDataWith(string relPath)
    {
        var dir = Path.Combine(HostRun.FindUp("tests"), "Game.Tests", "data");
        var start = System.Text.Json.Nodes.JsonNode.Parse(File.ReadAllText(Path.Combine(HostRun.StartData, "gd", "cli", "gd1.json")));
        var mine = System.Text.Json.Nodes.JsonNode.Parse(File.ReadAllText(Path.Combine(dir, relPath)));
        var files = start["fileObjs"].AsArray();
        foreach (var f in mine["fileObjs"].AsArray().ToList())
        {
            var same = files.FirstOrDefault(o => (string)o["name"] == (string)f["name"]);
            if (same != null) files.Remove(same);
            files.Add(f.DeepClone());
        }
        return start.ToJsonString();
    }

    /// <summary>A data folder of this run for a test's own start: the answers of tests/Game.Tests/data/{name}, its game-data
    /// tables (gd.json) laid over the start's (StartGameDataWith), and what it lacks read from the start data (its "base").</summary>
    public static string DataWith(string name)
    {
        var mine = Path.Combine(HostRun.FindUp("tests"), "Game.Tests", "data", name);
        var dir = Path.Combine(Path.GetTempPath(), $"host-data-{name}-{Port}");
        foreach (var f in Directory.GetFiles(mine, "*.json", SearchOption.AllDirectories))
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Path.Combine(dir, Path.GetRelativePath(mine, f))));
            File.Copy(f, Path.Combine(dir, Path.GetRelativePath(mine, f)), true);
        }
        Directory.CreateDirectory(Path.Combine(dir, "gd", "cli"));
        File.WriteAllText(Path.Combine(dir, "gd", "cli", "gd1.json"), StartGameDataWith(Path.Combine(name, "gd.json")));
        File.WriteAllText(Path.Combine(dir, "base"), Path.GetFullPath(HostRun.StartData));
        return dir;
    }

    /// <summary>Host frames, a little apart, until the condition holds or the wall-time limit passes (the stand-in's
    /// answers take real time on a busy machine).</summary>
    public static bool FramesUntil(Func<bool> condition, TimeSpan limit)
    {
        var clock = System.Diagnostics.Stopwatch.StartNew();
        while (!condition() && clock.Elapsed < limit) { HostRun.Frame(); Thread.Sleep(1); }
        return condition();
    }

    /// <summary>For answers the server stand-in never gives (server errors, CDN headers): every request on the run's
    /// port gets the same answer from <paramref name="answer"/>.</summary>
    public sealed class Responder : IDisposable
    {
        readonly HttpListener _listener = new HttpListener();
        public int Hits;

        public Responder(Action<HttpListenerResponse> answer)
        {
            Stop();
            _listener.Prefixes.Add($"http://127.0.0.1:{Port}/");
            _listener.Start();
            new Thread(() =>
            {
                while (_listener.IsListening)
                {
                    HttpListenerContext ctx;
                    try { ctx = _listener.GetContext(); } catch (Exception) { return; }
                    new StreamReader(ctx.Request.InputStream).ReadToEnd();
                    Interlocked.Increment(ref Hits);
                    answer(ctx.Response);
                    ctx.Response.Close();
                }
            }) { IsBackground = true }.Start();
        }

        public static Responder Json(string body) => new Responder(r =>
        {
            var b = System.Text.Encoding.UTF8.GetBytes(body);
            r.OutputStream.Write(b, 0, b.Length);
        });

        public void Dispose() { try { _listener.Stop(); _listener.Close(); } catch (ObjectDisposedException) { } }
    }
}
