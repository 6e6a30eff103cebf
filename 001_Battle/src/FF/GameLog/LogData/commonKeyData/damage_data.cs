/*
 * Copies a battle unit's guid, unit id and dealt damage from BattleUnitStat into a log entry.
 */
namespace FF.GameLog.LogData.commonKeyData {
[System.Serializable]
public class damage_data
{
    public string char_uid = default;
    public string char_idx = default;
    public long damage = default;

    public damage_data(Param.BattleUnitStat battleUnitStat)
    {
        char_uid = battleUnitStat.guid;
        char_idx = battleUnitStat.unitID;
        damage = battleUnitStat.deal;
    }
    
}
}
