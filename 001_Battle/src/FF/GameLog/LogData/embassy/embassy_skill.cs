/*
 * Logs embassy skill changes and is filled through setters, since it has no constructor of its
 * own. A caller picks SetDataSkillLevelup or SetDataOnReset. It then adds pr_data through either
 * AddPrData overload, which append in the order given.
 */
using System.Collections.Generic;

namespace FF.GameLog.LogData.embassy {
[System.Serializable]
public class embassy_skill : BaseParam<embassy_skill.Data>
{
    public void AddPrData(Types.Valu.ValuObj valuObj) {
        data.pr_data.Add(Util.CommonKeyDataUtil.GetPrData(valuObj));
    }

    public void AddPrData(List<Res.AddValuResult> addValuResults) {
        foreach (Res.AddValuResult addValuRes in addValuResults) {
            data.pr_data.Add(Util.CommonKeyDataUtil.GetPrData(addValuRes.valuObj));
        }
    }

    public void SetDataSkillLevelup(int oldLevel, Res.Embassy.SkillGrowth skillGrowth) {
        data.SetCommonData(skillGrowth.regionID, oldLevel, skillGrowth.level);
        data.skill_idx = skillGrowth.skillID;
        data.reset = 0;
    }

    /// <summary>
    /// A reset records the region with both levels at 0, leaves skill_idx unset, and sets reset to
    /// 1.
    /// </summary>
    public void SetDataOnReset(string region) {
        data.SetCommonData(region, 0, 0);
        data.reset = 1;
    }


    [System.Serializable]
    public class Data : EmbassyData
    {
        public string skill_idx = default;
        /** reset - skill level을 0으로 만든 상태
         * 0 : skill level up
         * 1 : skill level reset
         */
        public int reset = default;
    }
}
}
