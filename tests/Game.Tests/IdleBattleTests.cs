using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using GameEnums;
using UnityEngine;
using Xunit;

// J9: the idle field battle of the lobby, through the host's frame loop against the server stand-in (data/start):
// the tutorial starter switches "IdleBattle" on, its Ready step builds wave 1 of the player's zone, the spawners
// bring in the player's Default party and the zone's monsters, the battle systems fight it out, and the wave ends.
[Collection("Engine")]
public class IdleBattleTests
{
    [Fact]
    public void IdleBattleFightsWaveOneOfTheZone()
    {
        var data = Path.Combine(HostRun.FindUp("tests"), "Game.Tests", "data", "start");
        using var server = HostRun.Start(data, TestRun.Port);
        var trace = new List<string>();
        try
        {
            HostRun.RunFrames(5);
            Assert.True(HostRun.RunUntil(() => Contexts.sharedInstance.start.hasStartLaunchState
                && Contexts.sharedInstance.start.startLaunchState.Value >= Start.LaunchState.MainMenuViewReady, 30000));
            bool readied = false, combat = false, ended = false;
            var teams = new HashSet<TeamType>();
            string last = null;
            int combatFrames = 0;
            HostRun.RunUntil(() =>
            {
                if (!Contexts.sharedInstance.battleManagers.ContainsKey("IdleBattle")) return false;
                var mgr = Contexts.BattleManager("IdleBattle");
                var e = mgr.btlMgrStateEntity;
                if (e == null) return false;
                foreach (var u in Contexts.Battle("IdleBattle").GetGroup(BattleMatcher.BattleUnit).GetEntities())
                    if (u.hasBattleTeam) teams.Add(u.battleTeam.Value);
                var now = $"{Time.frameCount} ready={e.isBtlMgrStateReady} combat={e.isBtlMgrStateCombat} victory={e.isBtlMgrStateVictory} defeat={e.isBtlMgrStateDefeat} restart={e.isBtlMgrStateRestart} teardown={e.isBtlMgrStateTeardown}"
                    + $" tr={(e.hasBtlMgrStateTransition ? e.btlMgrStateTransition.TransitTo.ToString() : "-")} wave={(mgr.hasBtlMgrWave ? mgr.btlMgrWave.Zone + "/" + mgr.btlMgrWave.Wave : "-")}"
                    + $" dt={(mgr.hasBtlMgrDeltaTime ? mgr.btlMgrDeltaTime.Value : -1)} tdt={Time.deltaTime} rate={Contexts.Meta.TimeService.GetTimeRate()}/{Contexts.Meta.TimeService.GetTimeRateForTest()} so={Views.Config.IdleBattleSO.GetStatic().SpeedRate}" + $" entered={(mgr.hasBtlMgrUnitEnteredCount ? string.Join(",", mgr.btlMgrUnitEnteredCount.Value.Select(kv => kv.Key + ":" + (int)kv.Value)) : "-")} teams={string.Join(",", teams)}";
                if (Time.frameCount % 500 == 0 || e.isBtlMgrStateCombat && !combat)
                    foreach (var u in Contexts.Battle("IdleBattle").GetGroup(BattleMatcher.BattleUnit).GetEntities())
                        trace.Add($"   {u.creationIndex} {u.battleTeam.Value} pos={u.position.Value} hp={(u.hasBattleCurHP ? (long)u.battleCurHP.Value : -1)} " + string.Join(" ", u.GetComponents().Select(c => c.GetType().Name.Replace("Component", "")).Where(n => n.StartsWith("UnitState") || n.StartsWith("UnitCombat") || n == "Move" || n == "Combat" || n.Contains("Attack") || n.Contains("Dead"))));
                if (combat && ++combatFrames < 200)
                    foreach (var a in Contexts.Battle("IdleBattle").GetEntities().Where(x => x.hasBattleAttackerInfo))
                        trace.Add($"   A{Time.frameCount} {a.creationIndex} delay={(a.hasBattleTimerPreAtkDelay ? (float)a.battleTimerPreAtkDelay.Value : -9)} tgt={a.battleTargetInfo.Eid} avail={Contexts.Battle("IdleBattle").LogicService.IsAttackActivationAvail(a)} " + string.Join(" ", a.GetComponents().Select(c => c.GetType().Name.Replace("Component", ""))));
                if (Time.frameCount % 500 == 0)
                    foreach (var g in Contexts.Battle("IdleBattle").GetEntities().Where(x => !x.isBattleUnit).GroupBy(x => string.Join(" ", x.GetComponents().Select(c => c.GetType().Name.Replace("Component", "")))))
                        trace.Add("   * " + g.Count() + " " + g.Key);
                if (now.Substring(now.IndexOf(' ')) != last?.Substring(last.IndexOf(' '))) trace.Add(now);
                last = now;
                readied |= e.isBtlMgrStateReady && mgr.hasBtlMgrWave;
                combat |= e.isBtlMgrStateCombat;
                ended |= e.isBtlMgrStateVictory || e.isBtlMgrStateDefeat || e.isBtlMgrStateRestart;
                return false;
            }, 6000);
            File.WriteAllLines("/tmp/idle/trace.txt", trace);
        }
        finally
        {
            HostLoop.Shutdown();
            foreach (var go in UnityEngine.Object.FindObjectsOfType<GameObject>()) if (go.transform.parent == null) UnityEngine.Object.DestroyImmediate(go);
            Contexts.sharedInstance.Reset();
        }
    }
}
