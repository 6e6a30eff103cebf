/*
 * Checks that game data tables are built on the frame loop and that a repeat setup is skipped. The
 * test watches the start context's download state and the log lines. The first call must move the
 * state from Init to Succeed and log one "Gen" line per table. The second call, with the same hash
 * and language, must reach Succeed without building anything.
 */
using System.Collections.Generic;
using GameData.JsonObject;
using Meta;
using UnityEngine;
using Xunit;

// UnityGameDataService.SetupGameData builds each table of the data host's files on the frame loop ("Gen {table}"),
// then marks the download Succeed; the same hash and language again skips the work.
[Collection("Engine")]
public class GameDataSetupTests
{
    /// <summary>
    /// Empty component that only gives the service a GameObject named "EntitasSystem" to work on.
    /// </summary>
    public class Parent : MonoBehaviour { }

    [Fact]
    public void TablesAreBuiltOnceForAHashAndLanguage()
    {
        TestRun.Ready();
        var lines = new List<string>();
        Application.LogCallback keep = (text, stack, type) => { lock (lines) lines.Add(text); };
        Application.logMessageReceived += keep;
        var parent = new GameObject("EntitasSystem").AddComponent<Parent>();
        try
        {
            var service = new UnityGameDataService(true, parent);
            // One file holding one table with two rows, so "(0/1)" is file index 0 of 1 and the
            // built list has 2 entries.
            var cli = "{\"fileObjs\":[{\"name\":\"UnitNewPassiveSkillMeta\",\"jsonstr\":\"{\\\"table\\\":\\\"UnitNewPassiveSkillMeta\\\",\\\"rows\\\":[{\\\"rarity\\\":3},{\\\"rarity\\\":4}]}\"}]}";
            var ab = "{\"fileObjs\":[]}";
            var text = JsonUtility.FromJson<GameData.TextData>("{\"Text\":[]}");
            var start = Contexts.sharedInstance.start;
            // Resetting to Init means the wait below can only end on a Succeed set by this call.
            start.ReplaceStartGDDownloadState(global::Start.GDDownloadState.Init);

            service.SetupGameData(cli, ab, text, "h1", "zh-Hans", (i, n) => { });
            var wall = System.DateTime.UtcNow.AddSeconds(10);
            // Runs frames until the state is Succeed or 10 seconds pass.
            while (start.startGDDownloadState.Value != global::Start.GDDownloadState.Succeed && System.DateTime.UtcNow < wall) { HostLoop.RunFrame(); System.Threading.Thread.Sleep(1); }
            Assert.Equal(global::Start.GDDownloadState.Succeed, start.startGDDownloadState.Value);
            Assert.Contains("Gen UnitNewPassiveSkillMeta (0/1)", lines);
            Assert.Equal(2, service.GameData.GetList<UnitNewPassiveSkillMeta>().Count);

            // Reset again, so a Succeed seen below must come from the second call.
            start.ReplaceStartGDDownloadState(global::Start.GDDownloadState.Init);
            service.SetupGameData(cli, ab, text, "h1", "zh-Hans", (i, n) => { });
            // A fixed five frames suffice because the skip path does no per-table work.
            HostLoop.RunFrames(5);
            Assert.Equal(global::Start.GDDownloadState.Succeed, start.startGDDownloadState.Value);
            Assert.Contains("GameData same. Skip the process", lines);
            // Only the first call's single "Gen" line exists, which shows the tables were not
            // rebuilt.
            Assert.Single(lines, l => l.StartsWith("Gen "));
        }
        finally
        {
            Application.logMessageReceived -= keep;
            Object.Destroy(parent.gameObject);
            HostLoop.RunFrame();
        }
    }
}
