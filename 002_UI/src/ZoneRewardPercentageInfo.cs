/*
 * Compares idle reward yields between two zones. The constructor looks up the gold, crystal and
 * essence drop amounts per clear time for both zones' order numbers. It then stores each change
 * from the current zone to the target zone as a rounded percentage.
 */
using UnityEngine.UI;
using GameData.JsonObject;
using UnityEngine;

/// <summary>
/// 자원 정보
/// </summary>
public class ZoneRewardPercentageInfo
{
    public float GoldRewardPercentage { get; private set; }
    public float EssenceRewardPercentage { get; private set; }
    public float CrystalRewardPercentage { get; private set; }

    public ZoneRewardPercentageInfo(FieldZoneV2 kCurrZone, FieldZoneV2 kDiffTargetZone)
    {
        int nLastClearZoneOrder = kCurrZone.zone;
        int nDiffTargetZoneOrder = kDiffTargetZone.zone;

        // 분당 보상량 계산
        double fLastClearZoneGoldDropAmount = Contexts.World.GetIdleRewardDropCrnPerClearTime(CrnType.gold, nLastClearZoneOrder, true);
        double fLastClearZoneCrystalDropAmount = Contexts.World.GetIdleRewardDropCrnPerClearTime(CrnType.crystal, nLastClearZoneOrder, true);
        double fLastClearZoneEssenceDropAmount = Contexts.World.GetIdleRewardDropCrnPerClearTime(CrnType.essence, nLastClearZoneOrder, true);

        double fDiffTargetZoneGoldDropAmount = Contexts.World.GetIdleRewardDropCrnPerClearTime(CrnType.gold, nDiffTargetZoneOrder, true);
        double fDiffTargetZoneCrystalDropAmount = Contexts.World.GetIdleRewardDropCrnPerClearTime(CrnType.crystal, nDiffTargetZoneOrder, true);
        double fDiffTargetZoneEssenceDropAmount = Contexts.World.GetIdleRewardDropCrnPerClearTime(CrnType.essence, nDiffTargetZoneOrder, true);

        GoldRewardPercentage = CalculatePercentage(fLastClearZoneGoldDropAmount, fDiffTargetZoneGoldDropAmount);
        CrystalRewardPercentage = CalculatePercentage(fLastClearZoneCrystalDropAmount, fDiffTargetZoneCrystalDropAmount);
        EssenceRewardPercentage = CalculatePercentage(fLastClearZoneEssenceDropAmount, fDiffTargetZoneEssenceDropAmount);
    }
    
    float CalculatePercentage(double fLastCearZoneRewardAmount, double fDiffTargetZoneRewardAmount)
    {
        // A base of zero or below reports 0 rather than being divided by.
        if(fLastCearZoneRewardAmount <= 0)
        {
            return 0.0f;
        }

        // Relative change in percent: 200 for the current zone and 250 for the target give (250 -
        // 200) / 200 * 100 = 25, and a lower target yields a negative value.
        double percentage = ((fDiffTargetZoneRewardAmount - fLastCearZoneRewardAmount) / fLastCearZoneRewardAmount) * 100;

        // Math.Round rounds halves to even, so 12.5 becomes 12 and 13.5 becomes 14.
        return (float)System.Math.Round(percentage);
    }
}
