using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using GameEnums;
using UnityEngine;
using Xunit;

// J9: the idle field battle of the lobby, through the host's frame loop against the server stand-in (stubs/GameServer/data/start):
// the tutorial starter switches "IdleBattle" on, its Ready step builds wave 1 of the player's zone (2), the spawners
// bring in the player's Default party (HERO1) and the zone's monsters (MON1), the battle systems fight it out, and
// the wave ends in victory when the last of the wave's monsters falls.
[Collection("Engine")]
public class IdleBattleTests
{
    [Fact]
    public void IdleBattleFightsWaveOneOfThePlayersZone()
    {
        TestRun.Stop();
        TestRun.FreshStart();
        var data = HostRun.StartData;
        using var server = HostRun.Start(data, TestRun.Port);
        try
        {
            HostRun.RunFrames(5);
            Assert.True(TestRun.FramesUntil(() => Contexts.sharedInstance.start.hasStartLaunchState
                && Contexts.sharedInstance.start.startLaunchState.Value >= Start.LaunchState.MainMenuViewReady, System.TimeSpan.FromMinutes(2)),
                "LaunchState stopped at " + (Contexts.sharedInstance.start.hasStartLaunchState ? Contexts.sharedInstance.start.startLaunchState.Value.ToString() : "-"));

            BattleManagerContext mgr = null;
            bool readied = false, combat = false;
            var entered = new Dictionary<int, (TeamType team, string unitID)>();
            var lastHP = new Dictionary<int, long>();
            bool ended = HostRun.RunUntil(() =>
            {
                if (mgr == null && Contexts.sharedInstance.battleManagers.ContainsKey("IdleBattle")) mgr = Contexts.BattleManager("IdleBattle");
                var e = mgr?.btlMgrStateEntity;
                if (e == null) return false;
                readied |= e.isBtlMgrStateReady && mgr.hasBtlMgrWave && mgr.btlMgrWave.Zone == 2 && mgr.btlMgrWave.Wave == 1;
                combat |= e.isBtlMgrStateCombat;
                foreach (var u in Contexts.Battle("IdleBattle").GetGroup(BattleMatcher.BattleUnit).GetEntities())
                {
                    entered[u.id.Value] = (u.battleTeam.Value, u.battleGDUnit.GDUnit.id_s);
                    lastHP[u.id.Value] = u.battleCurHP.Value;
                }
                return combat && !e.isBtlMgrStateCombat;
            }, 20000);

            // Ready: wave 1 of zone 2, the idle party rebuilt from the Default party, the wave's monster dealt
            // SpawnCount (10) times to the enemy spawner
            Assert.True(readied, "the idle battle never readied zone 2's wave 1");
            var idleParty = Contexts.WorldInstService.GetUserParty("Idle");
            Assert.Equal(new[] { "HERO1" }, idleParty.worldPartyUnitEids.Value.Select(eid => (string)Contexts.World.GetEntityWithId(eid).worldGDUnit.GDUnit.id_s));
            Assert.True(combat, "the idle battle never reached combat");
            Assert.True(ended, "the idle battle's wave never ended");

            // both teams entered: the hero, and the wave's monsters one after another
            Assert.Equal(new[] { "HERO1" }, entered.Values.Where(v => v.team == TeamType.User).Select(v => v.unitID));
            Assert.Equal(10, entered.Values.Count(v => v.team == TeamType.Enemy && v.unitID == "MON1"));

            // victory: every monster of the wave fell, the hero stands; no defence, no crits: each monster hit
            // took its AD (10) off the hero
            Assert.Equal(0, (int)mgr.btlMgrUnitEnteredCount.Value[TeamType.Enemy]);
            Assert.Equal(1, (int)mgr.btlMgrUnitEnteredCount.Value[TeamType.User]);
            var hero = entered.Single(kv => kv.Value.team == TeamType.User).Key;
            Assert.InRange(lastHP[hero], 1, 999);
            Assert.Equal(0, lastHP[hero] % 10);
            Assert.Equal(10, (int)mgr.btlMgrUnitDeadCount.Value[TeamType.Enemy]);
        }
        finally
        {
            HostLoop.Shutdown();
            foreach (var go in UnityEngine.Object.FindObjectsOfType<GameObject>()) if (go.transform.parent == null) UnityEngine.Object.DestroyImmediate(go);
            TestRun.FreshStart();
        }
    }
}
