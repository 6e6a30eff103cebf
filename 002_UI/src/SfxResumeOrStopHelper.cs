/*
 * Stops or resumes the SFX audio group for battles. Requests whose battle name is not in
 * GameConsts.BattleNameConst.BattleNames are ignored. Stopping silences the whole SFX group, and
 * resuming first sets the audio region to the battle name, then resumes the group. The main-battle
 * helpers send the fixed name IdleBattle through the same paths.
 */
using System.Collections.Generic;
using Controllers;

public class SfxResumeOrStopHelper
{
    private const string MAIN_BATTLE_NAME = "IdleBattle";
    private const string STOP_SFX_GROUP_NAME = "SFX";
    private readonly AudioController s_kAudioController;
    private readonly List<string> s_listBattleNames;

    public SfxResumeOrStopHelper(AudioController kAudioController)
    {
        s_kAudioController = kAudioController;
        s_listBattleNames = GameConsts.BattleNameConst.BattleNames;
    }

    public void SetSfxResumeOrStopByGroup(string strShowBattleName, bool bPlayBattleSfx)
    {
        // An unknown battle name returns before either branch, so the SFX group is neither stopped
        // nor resumed.
        if (!s_listBattleNames.Contains(strShowBattleName))
        {
            return;
        }

        if(!bPlayBattleSfx)
        {  
            AudioController.instance.StopSFXGroup(STOP_SFX_GROUP_NAME);
            return;
        }
        ResumeSfxGroup(strShowBattleName);
    }

    public void SetSfxReumeOrStopByBatinBattle(bool bPlaySfx)
    {
        SetSfxResumeOrStopByGroup(MAIN_BATTLE_NAME, bPlaySfx);
    }

    /// <summary>
    /// Unlike SetSfxResumeOrStopByGroup, this stops the group without checking the battle name
    /// list.
    /// </summary>
    public void StopMainBattleSfx()
    {
        AudioController.instance.StopSFXGroup(STOP_SFX_GROUP_NAME);
    }

    public void ResumeMainBattleSfx()
    {
        ResumeSfxGroup(MAIN_BATTLE_NAME);
    }

    private void ResumeSfxGroup(string strBattleName)
    {
		AudioController.SetRegion(strBattleName);
        AudioController.instance.ResumeSFXGroup(STOP_SFX_GROUP_NAME);
    }
}
