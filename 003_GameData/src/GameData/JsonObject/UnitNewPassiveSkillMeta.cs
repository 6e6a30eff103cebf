/*
 * Per-rarity passive skill metadata holding a skill number, skill level and opening level.
 * SetupSecurity copies the serialized ints into ObscuredInt fields, and StaticSetupTableCache
 * groups the rows by rarity.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;

namespace GameData.JsonObject
{
    [System.Serializable]
    public class UnitNewPassiveSkillMeta : BaseGen<UnitNewPassiveSkillMeta>, ISecureGameData
    {
        [SerializeField]
        private int rarity;
        [SerializeField]
        private int skillNo;
        [SerializeField]
        private int skillLv;

        [SerializeField]
        private int openLv;

        [System.NonSerialized]
        public ObscuredInt rarity_s;

        [System.NonSerialized]
        public ObscuredInt skillNo_s;

        [System.NonSerialized]
        public ObscuredInt skillLv_s;

        [System.NonSerialized]
        public ObscuredInt openLv_s;

        public void SetupSecurity()
        {
            rarity_s = rarity;
            skillNo_s = skillNo;
            skillLv_s = skillLv;
            openLv_s = openLv;
        }

        public override void StaticSetupTableCache(DataTable<UnitNewPassiveSkillMeta> dt)
        {
            foreach (var passive in dt.GetRows())
            {
                // The key comes from rarity_s, not rarity. SetupSecurity must therefore have run
                // on every row before this grouping, or the rows are grouped under an unset
                // rarity.
                var list = dt.GetSubList(passive.rarity_s);
                list.Add(passive);
            }
        }
    }
}
