using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using FENVOLIA.Backend;
using Meta;
using UnityEngine;
using Utilities;
using Xunit;
using LaunchState = Start.LaunchState;
using ABState = Start.ABDownloadState;

// J7: at ABenchmarkDetectingWaiting StartInitSystem hands the download to IUnityAssetService.StartDownloadAssetsFromServerMulti
// (UnityAssetBundleService): the bundles of this build in the game data (AssetBundleHash rows of gd/ab/{platform}.json) are
// fetched from assetBundle.baseUrl, saved where the service opens them, their progress shown by LoadingSceneUI's gauge.
[Collection("Engine")]
public class AssetDownloadTests : IDisposable
{
    static readonly string Data = Path.Combine(HostRun.FindUp("tests"), "Game.Tests", "data", "assets");
    static string Saved(string name) => Path.Combine(Application.persistentDataPath, "ab", name);

    readonly Contexts _c = Contexts.sharedInstance;
    readonly LocalConfigService _config = new LocalConfigService();
    readonly GameObject _root = new GameObject("EntitasSystem");
    readonly UnityAssetBundleService _service;
    readonly LoadingSceneUI _ui;
    readonly Start.StartInitSystem _init;
    readonly AssetBundleMap _map = Resources.Load<AssetBundleMap>(nameof(AssetBundleMap));
    readonly List<AssetBundleMap.AssetBundleData> _mapWas;

    public AssetDownloadTests()
    {
        TestRun.Ready();
        if (Directory.Exists(Saved(""))) Directory.Delete(Saved(""), true);
        _config.Load();
        _config.LocalConfig.assetBundle.forceBuiltIn = false;
        _c.meta.ReplaceMetaLocalConfigService(_config);
        _c.meta.ReplaceMetaTextService(new TextService());
        FF.GameInst.Downloader = _root.AddComponent<Downloader>();
        _c.meta.ReplaceMetaAssetService(_service = _root.AddComponent<UnityAssetBundleService>());
        // the editor-built bundle map: none of these bundles is built in
        _mapWas = _map.assetBundleData;
        _map.assetBundleData = new List<AssetBundleMap.AssetBundleData>();

        // the data host's asset-bundle game data, as the GD download step hands it on
        var gd = new UnityGameDataService(true, _service);
        _c.start.ReplaceStartGDDownloadState(Start.GDDownloadState.Init);
        gd.SetupGameData("{\"fileObjs\":[]}", File.ReadAllText(Path.Combine(Data, "gd", "ab", "android.json")),
            JsonUtility.FromJson<GameData.TextData>("{\"Text\":[]}"), "assets", "en", (i, n) => { });
        Assert.True(TestSession.Frames(() => _c.start.startGDDownloadState.Value == Start.GDDownloadState.Succeed), "game data");
        _c.meta.ReplaceMetaGameDataService(gd);

        _init = new Start.StartInitSystem(_c);
        _c.start.ReplaceStartLaunchState(LaunchState.ABenchmarkDetectingWaiting);
        _ui = UnityEngine.Object.Instantiate(AssetFactory.MakePrefab("LoadingSceneUI", typeof(LoadingSceneUI))).GetComponent<LoadingSceneUI>();
    }

    /// <summary>The launch at ABenchmarkDetectingWaiting with the download not begun, StartInitSystem run each frame
    /// until the launch moves on or the download failed.</summary>
    ABState Download(string host)
    {
        TestRun.Stop();
        using var server = new GameServer.GameServerStandIn(host, TestRun.Port).Start();
        _c.start.ReplaceStartLaunchState(LaunchState.ABenchmarkDetectingWaiting);
        _c.start.ReplaceStartABDownloadState(ABState.Prepare);
        var before = server.Requests.Count;
        Assert.True(TestSession.Frames(() =>
        {
            _init.Execute();
            return _c.start.startLaunchState.Value != LaunchState.ABenchmarkDetectingWaiting || _c.start.startABDownloadState.Value == ABState.DownloadFailed;
        }), "download");
        HostLoop.RunFrames(2);
        Fetched = server.Requests.Skip(before).ToArray();
        return _c.start.startABDownloadState.Value;
    }

    string[] Fetched;

    [Fact]
    public void BundlesOfThisBuildAreDownloadedAndTheLaunchMovesOn()
    {
        Assert.Equal(ABState.ABSuccess, Download(Data));
        Assert.Equal(LaunchState.ASSBDLoaded, _c.start.startLaunchState.Value);
        Assert.Equal(new[] { "GET ab/ui_hero", "GET ab/ui_town" }, Fetched.OrderBy(r => r)); // not the other platform's
        Assert.Equal("hero", File.ReadAllText(Saved("ui_hero")));
        Assert.Equal("town", File.ReadAllText(Saved("ui_town")));
        Assert.Equal(1f, _c.start.startABDownloadInfo.progress);
        Assert.Equal("100.00%", _ui.DataCKGaugeText.text);

        // the service opens the bundle from where it was saved
        var loaded = false;
        _service.CallLoadAssetBundle(new[] { "ui_hero" }, () => loaded = true);
        Assert.True(TestSession.Frames(() => loaded));
        var bundle = AssetBundle.GetAllLoadedAssetBundles().LastOrDefault(b => b.name == "ui_hero");
        Assert.NotNull(bundle);
        _service.CallUnloadAssetBundle(new[] { "ui_hero" }, () => { });
    }

    [Fact]
    public void ABundleSavedWithTheSameHashOrAForcedBuiltInIsNotFetched()
    {
        Assert.Equal(ABState.ABSuccess, Download(Data));
        File.WriteAllText(Saved("ui_town.hash"), "00000000000000000000000000000000"); // the host has a newer ui_town
        Assert.Equal(ABState.ABSuccess, Download(Data));
        Assert.Equal(new[] { "GET ab/ui_town" }, Fetched);

        Directory.Delete(Saved(""), true);
        _config.LocalConfig.assetBundle.forceBuiltIn = true;
        Assert.Equal(ABState.ABSuccess, Download(Data));
        Assert.Empty(Fetched);
        Assert.False(Directory.Exists(Saved("")));
    }

    [Fact]
    public void AFailedFetchStopsTheLaunchAtTheDownloadWithTheShareDone()
    {
        Assert.Equal(ABState.DownloadFailed, Download(Path.Combine(Data, "partial"))); // the host lacks ui_town
        Assert.Equal(LaunchState.ABenchmarkDetectingWaiting, _c.start.startLaunchState.Value);
        Assert.True(File.Exists(Saved("ui_hero")));
        Assert.False(File.Exists(Saved("ui_town")));
        // ui_hero is 4567 of the 10000 bytes
        Assert.Equal("45.67%", _ui.DataCKGaugeText.text);
        Assert.Equal("NOTICE_GAME_DATA_DOWNLOAD", _ui.GaugeNoticeText.text);
    }

    public void Dispose()
    {
        _map.assetBundleData = _mapWas;
        if (_c.start.hasStartABDownloadInfo) _c.start.RemoveStartABDownloadInfo();
        UnityEngine.Object.Destroy(_ui.gameObject);
        UnityEngine.Object.Destroy(_root);
        HostLoop.RunFrame();
    }
}
