/*
 * Defines the log payloads for character events: creation, deletion, level-up, potential changes,
 * reset, stat changes and grade-up. Each payload extends PlayerGameData and converts units, costs
 * and rewards into shared key-data entries through CommonKeyDataUtil. Most classes fill everything
 * in their constructor. char_delete and char_upgrade are built in steps instead: construct, then
 * call their Add and Set methods. Each of those calls appends to a list rather than replacing it,
 * so the caller decides what ends up in the payload.
 */
using System;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;
using FF.GameLog.LogData.commonKeyData;
using FF.GameLog.LogData.Util;
using FF.Res;

namespace FF.GameLog.LogData
{
    /**
     * 항목명 : Create Character
     * 발생 시점 : 캐릭터 생성 시
     */
    [Serializable]
    public class char_create : BaseParam<char_create.Data>
    {
        [Serializable]
        public class Data : PlayerGameData
        {
            public List<commonKeyData.char_data> char_data = new List<commonKeyData.char_data>();

            /// <summary>
            /// Extra reason text, copied from the change's LogData next to the inherited rsn.
            /// </summary>
            public string add_rsn;
        }

        //gs인식으로 최초 획득에 대한 로그 호출
        public char_create(WorldEntity unitE, Res.WIChange.LogData logData)
        {
            data.char_data.Add(CommonKeyDataUtil.GetCharData(unitE));
            SetRsn(logData);
        }

        //gd인식으로 최초 획득에 대한 로그 호출
        public char_create(GameData.JsonObject.Unit gdUnit, Res.WIChange.LogData logData)
        {
            data.char_data.Add(CommonKeyDataUtil.GetCharData(gdUnit));
            SetRsn(logData);
        }

        /// <summary>
        /// Both constructors end here, so rsn and add_rsn always come from the same LogData object.
        /// </summary>
        private void SetRsn(Res.WIChange.LogData logData)
        {
            data.rsn = logData.rsn;
            data.add_rsn = logData.add_rsn;
        }
    }


    /**
     * 항목명 : Delete Character
     * 발생 시점 : 캐릭터 삭제 시
     */
    [Serializable]
    public class char_delete : BaseParam<char_delete.Data>
    {
        /// <summary>
        /// Stored in Data.type as its int value. Ascend is 1 and each following member counts up by
        /// one, so Decompose logs 5 and AutoDecompose logs 6.
        /// </summary>
        public enum DELETE_TYPE
        {
            Ascend = 1,
            ConvertType,
            Extract,
            Reset,
            Decompose,
            AutoDecompose,
        }

        [Serializable]
        public class Data : PlayerGameData
        {
            public List<commonKeyData.char_data> char_data = new List<commonKeyData.char_data>();
            public List<commonKeyData.pr_data> pr_data = new List<commonKeyData.pr_data>();
            public List<commonKeyData.reward_data> reward_data = new List<commonKeyData.reward_data>();
            public int type;
        }

        /// <summary>
        /// Only the delete type is set here. The char, pr and reward lists start empty and are
        /// filled by the Add methods, and rsn is filled by SetRsn.
        /// </summary>
        public char_delete(DELETE_TYPE deleteType)
        {
            data.type = (int)deleteType;
        }

        public void AddCharData(WorldEntity unitE)
        {
            data.char_data.Add(CommonKeyDataUtil.GetCharData(unitE));
        }

        /// <summary>
        /// Appends one entry per entity, in list order, by reusing the single-entity overload. An
        /// empty list adds nothing.
        /// </summary>
        public void AddCharData(List<WorldEntity> unitEList)
        {
            foreach (var unitE in unitEList)
            {
                AddCharData(unitE);
            }
        }

        public void AddCharData(GameData.JsonObject.Unit gdUnit)
        {
            data.char_data.Add(CommonKeyDataUtil.GetCharData(gdUnit));
        }

        /// <summary>
        /// Each call appends one pr entry, so a deletion with several costs needs one call per
        /// cost.
        /// </summary>
        public void AddPrData(Types.Valu.ValuObj valuObj)
        {
            data.pr_data.Add(CommonKeyDataUtil.GetPrData(valuObj));
        }

        public void AddRewardData(AddValuResult addValuResult)
        {
            data.reward_data.Add(CommonKeyDataUtil.GetRewardData(addValuResult));
        }

        /// <summary>
        /// Uses the same pattern as the entity-list overload: one reward entry per result, in
        /// order.
        /// </summary>
        public void AddRewardData(List<AddValuResult> addValuResults)
        {
            foreach (var addValuResult in addValuResults)
            {
                AddRewardData(addValuResult);
            }
        }

        /// <summary>
        /// Use this overload for rewards known only as a ValuObj rather than an AddValuResult.
        /// </summary>
        public void AddRewardData(Types.Valu.ValuObj valuObj)
        {
            data.reward_data.Add(CommonKeyDataUtil.GetRewardData(valuObj));
        }

        public void SetRsn(string rsn)
        {
            data.rsn = rsn;
        }
    }


    /**
     * 항목명 : Character LEVELUP
     * 발생 시점 : 캐릭터 레벨업 시
     */
    [Serializable]
    public class char_levelup : BaseParam<char_levelup.Data>
    {
        [Serializable]
        public class Data : PlayerGameData
        {
            public List<char_data_sub> old_char_data = new List<char_data_sub>();
            public List<char_data_sub> cur_char_data = new List<char_data_sub>();
            public List<commonKeyData.pr_data> pr_data = new List<commonKeyData.pr_data>();
        }

        /// <summary>
        /// A small character record with only identity and level, used for the before-and-after
        /// pair instead of the full char_data.
        /// </summary>
        [Serializable]
        public class char_data_sub
        {
            public string idx;
            public string uid;
            public int lv;

            public char_data_sub(string idx, string uid, int level)
            {
                this.idx = idx;
                this.uid = uid;
                lv = level;
            }
        }

        /// <summary>
        /// old_char_data and cur_char_data each get exactly one entry, with the same idx and uid
        /// and different lv. For example, id X, guid G, levels 4 and 7 give [{X,G,4}] and
        /// [{X,G,7}].
        /// </summary>
        public char_levelup(string id, string unitGuid, int oldLevel, int newLevel, List<Types.Valu.ValuObj> costValuObjs)
        {
            data.old_char_data.Add(new char_data_sub(id, unitGuid, oldLevel));
            data.cur_char_data.Add(new char_data_sub(id, unitGuid, newLevel));
            foreach (var valuObj in costValuObjs)
            {
                // Costs whose count is 0 are skipped. Costs with counts 500 and 0 log a single pr
                // entry, for the 500 one.
                if (valuObj.GetCount() == 0)
                    continue;

                data.pr_data.Add(CommonKeyDataUtil.GetPrData(valuObj));
            }
        }
    }


    /**
     * 항목명 : Character POTENTIAL
     * 발생 시점 : 캐릭터 잠재능력 개방 / 강화 시
     */
    [Serializable]
    public class char_potential : BaseParam<char_potential.Data>
    {
        [Serializable]
        public class Data : PlayerGameData
        {
            public string potential_id;
            public int old_lv;
            public int cur_lv;
            public List<commonKeyData.char_data> char_data = new List<commonKeyData.char_data>();
            public List<commonKeyData.item_data> item_data = new List<commonKeyData.item_data>();
        }

        /// <summary>
        /// rsn defaults to null, and in that case the inherited rsn field is set to null rather
        /// than left as it was.
        /// </summary>
        public char_potential(
            WorldEntity unitE,
            string potentialId,
            int oldLv,
            int curLv,
            Types.Valu.ValuObj costValuObj,
            string rsn = null)
        {
            data.char_data.Add(CommonKeyDataUtil.GetCharData(unitE));
            data.potential_id = potentialId;
            data.old_lv = oldLv;
            data.cur_lv = curLv;
            // The single cost passed in is always logged as one item entry.
            data.item_data.Add(CommonKeyDataUtil.GetItemData(costValuObj));
            data.rsn = rsn;
        }
    }


    /**
     * 항목명 : Character RESET
     * 발생 시점 : 캐릭터 레벨 및 잠재능력 초기화 시
     */
    [Serializable]
    public class char_reset : BaseParam<char_reset.Data>
    {
        [Serializable]
        public class Data : PlayerGameData
        {
            public List<commonKeyData.char_data> char_data = new List<commonKeyData.char_data>();
            public List<commonKeyData.item_data> item_data = new List<commonKeyData.item_data>();
            public List<commonKeyData.reward_data> reward_data = new List<commonKeyData.reward_data>();
        }

        public char_reset(
            WorldEntity unitE,
            Types.Valu.ValuObj costValu,
            List<AddValuResult> addValuResults,
            string rsn)
        {
            // Logs one char entry and one item entry, then one reward entry per AddValuResult in
            // order. An empty result list logs no rewards.
            data.char_data.Add(CommonKeyDataUtil.GetCharData(unitE));
            data.item_data.Add(CommonKeyDataUtil.GetItemData(costValu));

            foreach (var addValuResult in addValuResults)
            {
                data.reward_data.Add(CommonKeyDataUtil.GetRewardData(addValuResult));
            }

            data.rsn = rsn;
        }
    }


    /**
     * 항목명 : Character STAT
     * 발생 시점 : 캐릭터 스탯 증감 시
     */
    [Serializable]
    public class char_stat : BaseParam<char_stat.Data>
    {
        /// <summary>
        /// Only the payload layout is defined here. With no constructor or setters, the lists and
        /// add_rsn keep their initial values unless data is filled elsewhere.
        /// </summary>
        [Serializable]
        public class Data : PlayerGameData
        {
            public List<commonKeyData.char_data> old_stat = new List<commonKeyData.char_data>();
            public List<commonKeyData.char_data> cur_stat = new List<commonKeyData.char_data>();
            public string add_rsn;
        }
    }


    /**
     * 항목명 : gradeup
     * 발생 시점 : 캐릭터 진화 증감 시
     */
    [Serializable]
    public class char_upgrade : BaseParam<char_upgrade.Data>
    {
        [Serializable]
        public class Data : PlayerGameData
        {
            public List<commonKeyData.char_data> old_char_data = new List<commonKeyData.char_data>();
            public int success;
            public List<commonKeyData.char_data> cur_char_data = new List<commonKeyData.char_data>();
            public List<commonKeyData.char_data> use_char_data = new List<commonKeyData.char_data>();
            public List<commonKeyData.reward_data> reward_data = new List<commonKeyData.reward_data>();
            /// <summary>
            /// old_gd and cur_gd repeat the grade of the base unit and of the resulting unit, so
            /// the grade change can be read without opening the char entries.
            /// </summary>
            public string old_gd;
            public string cur_gd;
        }

        /// <summary>
        /// Reads the live world entities by guid, so it captures their state at the time of the
        /// call. If it runs after the upgrade has changed the units, the old values reflect the
        /// result. The base unit goes to old_char_data and sets old_gd, and each material guid adds
        /// one use_char_data entry, in order.
        /// </summary>
        public void SetOldCharData(Param.UnitAscendV2.AscendInfo ascendInfo)
        {
            WorldEntity unitE = Contexts.World.GetEntityWithWorldUnitGuid(ascendInfo.baseUnitGuid);
            commonKeyData.char_data baseCharData = CommonKeyDataUtil.GetCharData(unitE);

            data.old_char_data.Add(baseCharData);
            data.old_gd = baseCharData.grade;

            foreach (var matUnitGuid in ascendInfo.matUnitGuids)
            {
                WorldEntity matUnitE = Contexts.World.GetEntityWithWorldUnitGuid(matUnitGuid);
                commonKeyData.char_data matCharData = CommonKeyDataUtil.GetCharData(matUnitE);
                data.use_char_data.Add(matCharData);
            }
        }

        /// <summary>
        /// Adds the upgraded unit and copies its grade to cur_gd. Repeated calls append more
        /// entries, and cur_gd keeps the grade from the last call.
        /// </summary>
        public void SetCurCharData(WorldEntity curUnitE)
        {
            commonKeyData.char_data curCharData = CommonKeyDataUtil.GetCharData(curUnitE);

            data.cur_char_data.Add(curCharData);
            data.cur_gd = curCharData.grade;
        }

        /// <summary>
        /// Rewards here arrive as ValuObj values, and one entry is added per value, in order.
        /// </summary>
        public void SetRewardData(List<Types.Valu.ValuObj> valuObjs)
        {
            foreach (var valu in valuObjs)
            {
                data.reward_data.Add(CommonKeyDataUtil.GetRewardData(valu));
            }
        }

        /// <summary>
        /// Maps true to 1 and false to 0. If this is never called, success stays at its default of
        /// 0.
        /// </summary>
        public void Success(bool success)
        {
            data.success = success ? 1 : 0;
        }

        public void SetRsn(string rsn)
        {
            data.rsn = rsn;
        }
    }
}
