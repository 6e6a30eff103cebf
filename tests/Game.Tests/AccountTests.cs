using System;
using System.Collections.Generic;
using System.Linq;
using FF;
using FF.Res;
using GameData;
using GameData.JsonObject;
using UnityEngine;
using Xunit;

// Test-build automation: the test menu's reset through the game's own input system. (The consent, server choice and
// logout: LaunchTests; the purchase: VillageTests.)
[Collection("Engine")]
public class AccountTests
{
    const string Mode = "accounttest";

    /// <summary>The account record as EntitasSystem.Start sets it up and StartInitSystem loads it.</summary>
    static Start.AccInfoLoadService AccInfo()
    {
        var acc = new Start.AccInfoLoadService();
        acc.SetServerMode(Mode);
        ((Start.IAccInfoLoadService)acc).LoadAccInfo();
        return acc;
    }

    // The test menu's reset drops the saved account (the play bot: UpkeepLobbyTests)
    [Fact]
    public void TheTestMenusResetDropsTheAccount()
    {
        TestRun.Ready();
        var acc = AccInfo();
        Contexts.Start.ReplaceStartAccInfoService(acc);
        acc.SetLastServerID("9");
        Assert.True(((Start.IAccInfoLoadService)AccInfo()).HasAccInfoSaved());
        var reset = new FFInput.TestMain.ResetAccInfoSystem(Contexts.sharedInstance);
        var input = Contexts.sharedInstance.input.CreateEntity();
        input.isFFInputTestMainResetAccInfo = true;
        reset.Execute();
        Assert.False(((Start.IAccInfoLoadService)AccInfo()).HasAccInfoSaved());
        Assert.False(input.isEnabled);
    }
}
