using Meta;
using UnityEngine;
using Xunit;

// J32 options: the sound switches are kept in PlayerPrefs (ff.bgm.on, ff.sfx.on) and read back at the next start's
// LocalConfigService.Load; a switch never touched stays on.
[Collection("Engine")]
public class OptionsTests
{
    [Fact]
    public void SoundSwitchesSurviveARestart()
    {
        TestRun.Ready();
        PlayerPrefs.DeleteKey("ff.bgm.on");
        PlayerPrefs.DeleteKey("ff.sfx.on");
        var first = new LocalConfigService();
        first.Load();
        first.SetBgmOn(false);

        var next = new LocalConfigService();
        next.Load();
        Assert.False(next.BgmOn);
        Assert.True(next.SfxOn);
        PlayerPrefs.DeleteKey("ff.bgm.on");
    }
}
