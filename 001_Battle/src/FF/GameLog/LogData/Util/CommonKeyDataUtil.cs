/*
 * Builds the shared sub-records that log entries embed, such as character, reward, party,
 * equipment, gacha and relic data, each through a one-line call to that record's constructor.
 * Character and relic records have overloads taking either a live world entity or a static
 * game-data definition.
 */
using FF.GameLog.LogData.commonKeyData;
using FF.Types.Valu;

namespace FF.GameLog.LogData.Util
{
    public static class CommonKeyDataUtil
    {
        public static char_data GetCharData(WorldEntity e) => new char_data(e);
        public static char_data GetCharData(GameData.JsonObject.Unit gdUnit) => new char_data(gdUnit);

        public static pr_data GetPrData(ValuObj valuObj) => new pr_data(valuObj.GetTypeNameInCategory(), valuObj.GetCount());

        public static reward_data GetRewardData(Res.AddValuResult addValuResult)
        {
            // A unit id is filled in only when the reward's category is UNT, taken from the guid
            // the add operation produced; every other category logs an empty string.
            string uid = addValuResult.valuObj.Category == Category.UNT ? addValuResult.addedRes.unitGuid : "";
            return new reward_data(addValuResult.valuObj.category, addValuResult.valuObj.GetTypeNameInCategory(), uid, addValuResult.valuObj.GetCount());
        }

        /// <summary>
        /// With no add result to read, this overload always logs an empty uid, units included.
        /// </summary>
        public static reward_data GetRewardData(ValuObj valuObj) => new reward_data(valuObj.category, valuObj.GetTypeNameInCategory(), "", valuObj.GetCount());

        public static party_data GetPartyData(WorldEntity unitE, bool infield) => new party_data(unitE, infield);

        public static effect_data GetEffectData(string id, int count) => new effect_data(id, count);

        public static damage_data GetDamageData(Param.BattleUnitStat battleUnitStat) => new damage_data(battleUnitStat);

        public static equip_data GetEquipData(WorldEntity equipE) => new equip_data(equipE);

        public static item_data GetItemData(ValuObj valuObj) => new item_data(valuObj);

        public static gacha_data GetGachaData(string unitGuid, GameData.JsonObject.Unit gdUnit) => new gacha_data(unitGuid, gdUnit);
        
        public static bless_data GetBlessData(string blessId, int blessLv) => new bless_data(blessId, blessLv);

        public static relic_data GetRelicData(WorldEntity relicE) => new relic_data(relicE);
        public static relic_data GetRelicData(GameData.JsonObject.Relic gdRelic) => new relic_data(gdRelic);
    }
}
