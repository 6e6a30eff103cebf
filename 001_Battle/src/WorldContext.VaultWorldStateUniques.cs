/*
 * Keeps the player's per-currency vault totals (current, total added, total spent) on world
 * entities, adjusts them locally, and answers world-state queries given as '#'-separated keys. The
 * test set methods take the difference between a target and the current amount and apply it
 * locally through the Pre methods. They then send a matching add or spend request to the server,
 * whose OK reply is fed back through ApplyChanges. GetWSInt splits a key into tokens and
 * dispatches on them, reading singleton components, lazily created stat entities or game data
 * rows, and returning 0 for short or unknown keys; CheckWSCond builds integer comparisons on top
 * of it. The rest are mostly unique-entity accessors: a property finds the single entity in a
 * matcher group, Set creates one and throws if one exists, Replace updates or creates, and Remove
 * destroys it.
 */
using System;
using System.Collections.Generic;
using Entitas;
using System.Collections.Generic;
using UnityEngine;
using FF.Param;
using FF.Types;
using FF.Types.Valu;
using Sirenix.Utilities;
using FF.Types.WorldState;
using FENVOLIA.Backend;
using FF;
using FF.Backend;
using FF.Res;
using Sirenix.OdinInspector;
using UnityEngine.Assertions;
using GameData.JsonObject;
using CodeStage.AntiCheat.ObscuredTypes;
using ActivityList = FF.Res.ActivityList;

public sealed partial class WorldContext : Entitas.Context<WorldEntity>, IUnlockState {
    /// <summary>
    /// Only a consumable value with a positive count gets through; anything else throws before any
    /// request is made. The value travels as its text form. The reply is converted to a FuncResBase
    /// and applied to the world only when it is OK, so a reply that is not OK changes nothing from
    /// this callback.
    /// </summary>
    public void CallTestAddValuablePre(ValuObj valuObj) {
        if (!valuObj.IsConsumable || valuObj.GetCount() <= 0L) {
            throw new FFException($"CallTestAddValuablePre is only for Consumable and should be > 0 ({valuObj})");
        }
        var param = new PlayerTestAddValuablePre { valuTxt = valuObj.ToString() };
        // The callback runs when the server answers, after this method has returned, so callers
        // cannot rely on the server result being applied when the call comes back.
        Contexts.Start.Server.CallSeqNoAPI("player/testAddValuablePre", param, new L2CBFunc((L3FuncRes l3FuncRes) => {
            var res = FuncHelper.FuncResFromL3Res<FuncResBase>(l3FuncRes);
            if (res.IsOK) {
                Contexts.World.ApplyChanges(res);
            }
        }), null);
    }

    /// <summary>
    /// Mirror of CallTestAddValuablePre for the spend request, with the same guard: consumable only
    /// and a count above zero, otherwise an exception before the request is sent.
    /// </summary>
    public void CallTestSpendValuablePre(ValuObj valuObj) {
        if (!valuObj.IsConsumable || valuObj.GetCount() <= 0L) {
            throw new FFException($"CallTestSpendValuablePre is only for Consumable and should be > 0 ({valuObj})");
        }
        var param = new PlayerTestSpendValuablePre { valuTxt = valuObj.ToString() };
        Contexts.Start.Server.CallSeqNoAPI("player/testSpendValuablePre", param, new L2CBFunc((L3FuncRes l3FuncRes) => {
            var res = FuncHelper.FuncResFromL3Res<FuncResBase>(l3FuncRes);
            if (res.IsOK) {
                Contexts.World.ApplyChanges(res);
            }
        }), null);
    }

    /// <summary>
    /// Moves a currency to an exact target by sending only the difference. For example, with a
    /// current of 100 a target of 250 first adds 150 locally and then requests an add of 150, while
    /// a target of 40 spends 60 locally and requests a spend of 60. It returns false, with no local
    /// change and no request, when the clamped target equals the current amount.
    /// </summary>
    public bool CallTestSetCurrencyPre(CrnType crnT, long finalValue) {
        long current = GetVaultCurrency(crnT);
        // The target is clamped to this ceiling before the equality test, so asking for more than
        // the ceiling while already at it returns false.
        finalValue = Math.Min(9999999999999999L, finalValue);
        if (current == finalValue) {
            return false;
        }
        if (finalValue > current) {
            // The local vault changes before the request goes out, so reads of this currency show
            // the target without waiting for the server reply. The amount passed here and to the
            // request is the same difference.
            PreAddCurrency(crnT, finalValue - current);
            CallTestAddValuablePre(ValuObj.CreateValuCRN(crnT, finalValue - current, false));
        } else {
            // Spending goes through PreSpendCurrency, so a diamond or paiddia target also moves
            // the paired currency as described there.
            PreSpendCurrency(crnT, current - finalValue);
            CallTestSpendValuablePre(ValuObj.CreateValuCRN(crnT, current - finalValue, false));
        }
        return true;
    }

    /// <summary>
    /// Item counterpart of CallTestSetCurrencyPre. The target is clamped to the item's maxCount, so
    /// with a count of 3, a target of 10 and a maxCount of 5, the final target is 5 and an add of 2
    /// is requested. Items in the vippoint category take their current amount from the shop VIP
    /// point instead of the inventory and get no local pre-adjustment, so their change shows only
    /// after the server reply is applied.
    /// </summary>
    public bool CallTestSetItemPre(string itemID, int finalValue) {
        Item item = Contexts.GameData.Get<Item>(itemID);
        // The category decides both where the current amount is read from and whether the
        // inventory is touched locally below.
        bool isVipPoint = item.Category == GameEnums.ItemCategory.vippoint;
        int current = GetInvenItemCount(itemID);
        if (isVipPoint) {
            current = GetShopVipPoint();
        }
        finalValue = Math.Min(item.maxCount, finalValue);
        if (current == finalValue) {
            return false;
        }
        if (finalValue > current) {
            if (!isVipPoint) {
                PreAddItem(itemID, finalValue - current);
            }
            CallTestAddValuablePre(ValuObj.CreateValuITM(itemID, finalValue - current, false));
        } else {
            if (!isVipPoint) {
                PreSpendItem(itemID, current - finalValue);
            }
            CallTestSpendValuablePre(ValuObj.CreateValuITM(itemID, current - finalValue, false));
        }
        return true;
    }

    /// <summary>
    /// Looks a currency up through its index and creates an entity holding an empty VaultCrn on
    /// first use, so callers always get an entity back. Any read of a currency not seen before
    /// therefore adds an entity to the context.
    /// </summary>
    public WorldEntity GetVaultCrnEntity(CrnType crnT) {
        WorldEntity entity = this.GetEntityWithWorldVaultCrnType(crnT);
        if (entity == null) {
            entity = CreateEntity();
            entity.AddWorldVaultCrnType(crnT);
            entity.AddWorldVaultValue(new VaultCrn());
        }
        return entity;
    }

    /// <summary>
    /// Reads go through GetVaultCrnEntity, so this also creates the currency entry when it is
    /// missing.
    /// </summary>
    public VaultCrn GetVaultCrnValue(CrnType crnT) {
        return GetVaultCrnEntity(crnT).worldVaultValue.Value;
    }

    /// <summary>
    /// Public entry to SetCrnBase that overwrites all three totals at once. It does not apply the
    /// diamond and paiddia pairing that the Pre methods perform.
    /// </summary>
    public void _SetCrnBaseForWIService(CrnType crnT, long now, long added, long spent) {
        SetCrnBase(crnT, now, added, spent);
    }

    public long GetVaultCurrency(CrnType crnT) {
        return GetVaultCrnValue(crnT).now;
    }

    /// <summary>
    /// Enum values 5 through 16 inclusive are read as inventory counts, using the enum member's
    /// name as the item ID. Every other value is converted to a CrnType and read from the vault's
    /// current amount.
    /// </summary>
    public long GetValuBoardCurrencyAmount(GameEnums.EValuBoardCurrencyType eType) {
        long amount;
        if ((int)eType >= 5 && (int)eType <= 16) {
            amount = GetInvenItemCount(eType.ToString());
        } else {
            amount = GetVaultCurrency(Utilities.EnumExtensions.ToCurrencyType(eType));
        }
        return amount;
    }

    /// <summary>
    /// Writes the three totals and then calls Replace on the component. In Entitas that raises a
    /// replace event, which lets groups and reactive systems watching the vault value see the
    /// change.
    /// </summary>
    private void SetCrnBase(CrnType crnT, long newNow, long newAdded, long newSpent) {
        WorldEntity entity = GetVaultCrnEntity(crnT);
        VaultCrn vault = entity.worldVaultValue.Value;
        vault.now = newNow;
        vault.added = newAdded;
        vault.spent = newSpent;
        entity.ReplaceWorldVaultValue(vault);
    }

    /// <summary>
    /// Lowers now and raises spent by the same amount, leaving added as it was, then returns the
    /// new now. For example, now 50, added 80 and spent 30, spending 20, gives 30, 80 and 50. The
    /// amount is taken as given, with no check against the balance.
    /// </summary>
    private long ProcSpendCurrency(CrnType crnT, long amount) {
        VaultCrn vault = GetVaultCrnValue(crnT);
        SetCrnBase(crnT, vault.now - amount, vault.added, vault.spent + amount);
        return GetVaultCurrency(crnT);
    }

    /// <summary>
    /// Spends a currency and keeps diamond and paiddia in step. Spending paiddia also spends the
    /// same amount of diamond. Spending diamond also draws from paiddia first, up to what paiddia
    /// holds: with diamond 100 and paiddia 30, spending 50 diamond leaves diamond 50 and paiddia 0,
    /// while spending 20 leaves paiddia 10. The return value is the new balance of the currency
    /// that was asked for.
    /// </summary>
    public long PreSpendCurrency(CrnType crnT, long amount) {
        long result = ProcSpendCurrency(crnT, amount);
        if (crnT == CrnType.paiddia) {
            ProcSpendCurrency(CrnType.diamond, amount);
        }
        if (crnT == CrnType.diamond) {
            long paid = GetVaultCurrency(CrnType.paiddia);
            // When paiddia is zero or below, a diamond spend leaves paiddia untouched.
            if (paid > 0L) {
                long paidToSpend = Math.Min(paid, amount);
                ProcSpendCurrency(CrnType.paiddia, paidToSpend);
            }
        }
        return result;
    }

    /// <summary>
    /// Raises both now and added by the amount, leaves spent as it was, and returns the new now.
    /// </summary>
    private long ProcAddCurrency(CrnType crnT, long amount) {
        VaultCrn vault = GetVaultCrnValue(crnT);
        SetCrnBase(crnT, vault.now + amount, vault.added + amount, vault.spent);
        return GetVaultCurrency(crnT);
    }

    /// <summary>
    /// Adding paiddia also adds the same amount to diamond, while adding diamond leaves paiddia
    /// alone. Diamond's totals therefore include the paid portion, which is why a diamond spend
    /// above draws paiddia down.
    /// </summary>
    public long PreAddCurrency(CrnType crnT, long amount) {
        long result = ProcAddCurrency(crnT, amount);
        if (crnT == CrnType.paiddia) {
            ProcAddCurrency(CrnType.diamond, amount);
        }
        return result;
    }

    /// <summary>
    /// Finds the play-count entity for a key and creates it with a count of 0 when it is missing.
    /// Reading an unknown key therefore adds an entity and yields 0 instead of failing.
    /// </summary>
    public WorldEntity GetWSPlayEntity(string key) {
        WorldEntity entity = this.GetEntityWithWorldWSPlayKey(key);
        if (entity == null) {
            entity = CreateEntity();
            entity.AddWorldWSPlayKey(key);
            entity.AddWorldWSPlayCount(0L);
        }
        return entity;
    }

    /// <summary>
    /// True when the split key has at least minCount tokens. The key string plays no part in the
    /// check.
    /// </summary>
    private static bool CheckWSTokenCount(string wsKey, string[] tokens, int minCount) {
        if (tokens.Length < minCount) {
            return false;
        }
        return true;
    }

    private static void WSKeyTokenPropError(string wsKey) {
    }

    /// <summary>
    /// The key passed here is the remainder after the first '#' of a world-state key, not the full
    /// key.
    /// </summary>
    public long GetWSPlayCount(string keyRest) {
        return GetWSPlayEntity(keyRest).worldWSPlayCount.Value;
    }

    /// <summary>
    /// Resolves an integer world-state value from a key such as "crn#diamond#now", which splits
    /// into crn, diamond and now and reads diamond's current vault amount. A key without any '#'
    /// gives one token and returns 0. The first token selects a branch, and the later tokens select
    /// a field or name an entity.
    /// </summary>
    public long GetWSInt(string wsKey) {
        string[] tokens = wsKey.Split('#');
        if (!CheckWSTokenCount(wsKey, tokens, 2)) {
            return 0L;
        }
        // Everything after the first '#', so "play#a#b" gives "a#b". Only the play and high
        // branches use it, since their keys can hold further '#' separators.
        string keyRest = wsKey.Substring(tokens[0].Length + 1);
        switch (tokens[0]) {
            case "hero":
                // Hero values are mostly singleton components on the world context. The shop,
                // sbunlock and record branches need a third token, while level needs only two.
                switch (tokens[1]) {
                    case "level":
                        return Contexts.World.worldHeroGrowthLevel.Value;
                    case "shop":
                        if (!CheckWSTokenCount(wsKey, tokens, 3)) {
                            return 0L;
                        }
                        switch (tokens[2]) {
                            case "vip":
                                return Contexts.World.worldHeroShopVipPoint.Value;
                            case "inapp":
                                return Contexts.World.worldHeroShopInAppCount.Value;
                            case "cent":
                                return Contexts.World.worldHeroShopInAppCent.Value;
                            default:
                                WSKeyTokenPropError(wsKey);
                                return 0L;
                        }
                    // Counts unlocked story books whose game-data category equals the third token.
                    // Every story book entity is scanned, and books with no game-data row are
                    // skipped.
                    case "sbunlock": {
                        if (!CheckWSTokenCount(wsKey, tokens, 3)) {
                            return 0L;
                        }
                        string category = tokens[2];
                        int count = 0;
                        foreach (WorldEntity storyBookEntity in Contexts.World.GetGroup(WorldMatcher.WorldStoryBookID)) {
                            if (!storyBookEntity.IsStoryBookUnlocked()) {
                                continue;
                            }
                            StoryBook storyBook = Contexts.GameData.Get<StoryBook>(storyBookEntity.worldStoryBookID.Value);
                            if (storyBook != null && storyBook.category == category) {
                                count++;
                            }
                        }
                        return count;
                    }
                    case "record":
                        if (!CheckWSTokenCount(wsKey, tokens, 3)) {
                            return 0L;
                        }
                        if (tokens[2] == "connDayCount") {
                            return Contexts.World.worldHeroRecordConnDayCount.Value;
                        }
                        WSKeyTokenPropError(wsKey);
                        return 0L;
                    default:
                        WSKeyTokenPropError(wsKey);
                        return 0L;
                }
            // The second token must be an exact CrnType name, since TryParse is called with
            // ignoreCase false. An unparsable name returns 0. The third token picks one of the
            // three vault totals.
            case "crn": {
                if (!CheckWSTokenCount(wsKey, tokens, 3)) {
                    return 0L;
                }
                if (!Enum.TryParse(tokens[1], false, out CrnType crnT)) {
                    return 0L;
                }
                switch (tokens[2]) {
                    case "now":
                        return GetVaultCrnValue(crnT).now;
                    case "added":
                        return GetVaultCrnValue(crnT).added;
                    case "spent":
                        return GetVaultCrnValue(crnT).spent;
                    default:
                        WSKeyTokenPropError(wsKey);
                        return 0L;
                }
            }
            // Field values come from the current main dungeon zone. For zones, unlock and maxenter
            // both return that zone and maxclear returns one less. For areas, the zone's
            // FieldZoneV2 row gives the area number for unlock, and one less for clear.
            case "field":
                switch (tokens[1]) {
                    case "zone":
                        switch (tokens[2]) {
                            case "unlock":
                                return Contexts.World.worldMainDungeonZone.Zone;
                            case "maxenter":
                                return Contexts.World.worldMainDungeonZone.Zone;
                            case "maxclear":
                                return Contexts.World.worldMainDungeonZone.Zone - 1;
                            default:
                                WSKeyTokenPropError(wsKey);
                                return 0L;
                        }
                    case "area":
                        switch (tokens[2]) {
                            case "clear":
                                return Contexts.GameData.Get<FieldZoneV2>(Contexts.World.worldMainDungeonZone.Zone).AreaNo - 1;
                            case "unlock":
                                return Contexts.GameData.Get<FieldZoneV2>(Contexts.World.worldMainDungeonZone.Zone).AreaNo;
                            default:
                                WSKeyTokenPropError(wsKey);
                                return 0L;
                        }
                    default:
                        WSKeyTokenPropError(wsKey);
                        return 0L;
                }
            case "infidgn":
                if (!CheckWSTokenCount(wsKey, tokens, 3)) {
                    return 0L;
                }
                if (tokens[2] == "maxclear" && tokens[1] == "ABYSS") {
                    return 0L;
                }
                WSKeyTokenPropError(wsKey);
                return 0L;
            // The second token is an abyss number, compared with the current abyss progress. With
            // progress at number 4, level 7: a query for 5 returns 0, for 4 returns 7, and for 2
            // returns RoomAbyss 2's levelCount, or 0 when that row is missing. Lower numbers thus
            // count as fully cleared.
            case "abyssNo": {
                if (!CheckWSTokenCount(wsKey, tokens, 3)) {
                    return 0L;
                }
                if (!int.TryParse(tokens[1], out int abyssNo)) {
                    WSKeyTokenPropError(wsKey);
                    return 0L;
                }
                // Read once so that the number and level used in the comparisons below come from
                // the same component.
                World.InfiDgn.AbyssComponent abyss = Contexts.World.worldInfiDgnAbyss;
                if (tokens[2] == "maxclear") {
                    if (abyssNo > abyss.Number) {
                        return 0L;
                    }
                    if (abyssNo == abyss.Number) {
                        return abyss.Level;
                    }
                    return Contexts.GameData.Get<RoomAbyss>(abyssNo)?.levelCount ?? 0;
                }
                WSKeyTokenPropError(wsKey);
                return 0L;
            }
            // The count is stored under the remainder key, so keys with extra separators still map
            // to a single entity.
            case "play":
                return GetWSPlayCount(keyRest);
            case "high":
                return GetHeroHighEntity(keyRest).worldHeroHighValue.Value;
            // This and the following stat branches share one shape: the second token names the
            // stat entity, created on demand by its getter, and the third token selects a field of
            // its values. An unrecognized field returns 0.
            case "itemcat": {
                if (!CheckWSTokenCount(wsKey, tokens, 3)) {
                    return 0L;
                }
                string itemCat = tokens[1];
                if (tokens[2] == "get") {
                    return GetHeroStatsItemCatEntity(itemCat).worldHeroStatsItemCatValues.Value.get;
                }
                WSKeyTokenPropError(wsKey);
                return 0L;
            }
            // Region stats expose four fields, each picked by an exact match on the third token.
            case "region": {
                if (!CheckWSTokenCount(wsKey, tokens, 3)) {
                    return 0L;
                }
                string region = tokens[1];
                if (tokens[2] == "unitget") {
                    return GetHeroStatsRegionEntity(region).worldHeroStatsRegionValues.Value.unitget;
                }
                if (tokens[2] == "relicget") {
                    return GetHeroStatsRegionEntity(region).worldHeroStatsRegionValues.Value.relicget;
                }
                if (tokens[2] == "embreglvup") {
                    return GetHeroStatsRegionEntity(region).worldHeroStatsRegionValues.Value.embreglvup;
                }
                if (tokens[2] == "embsklvup") {
                    return GetHeroStatsRegionEntity(region).worldHeroStatsRegionValues.Value.embsklvup;
                }
                WSKeyTokenPropError(wsKey);
                return 0L;
            }
            // Grade stats expose four fields: unitget, gearget, relicget and ascend.
            case "grade": {
                if (!CheckWSTokenCount(wsKey, tokens, 3)) {
                    return 0L;
                }
                string grade = tokens[1];
                if (tokens[2] == "unitget") {
                    return GetHeroStatsGradeEntity(grade).worldHeroStatsGradeValues.Value.unitget;
                }
                if (tokens[2] == "gearget") {
                    return GetHeroStatsGradeEntity(grade).worldHeroStatsGradeValues.Value.gearget;
                }
                if (tokens[2] == "relicget") {
                    return GetHeroStatsGradeEntity(grade).worldHeroStatsGradeValues.Value.relicget;
                }
                if (tokens[2] == "ascend") {
                    return GetHeroStatsGradeEntity(grade).worldHeroStatsGradeValues.Value.ascend;
                }
                WSKeyTokenPropError(wsKey);
                return 0L;
            }
            case "specialty": {
                if (!CheckWSTokenCount(wsKey, tokens, 3)) {
                    return 0L;
                }
                string specialty = tokens[1];
                if (tokens[2] == "unitget") {
                    return GetHeroStatsSpecialtyEntity(specialty).worldHeroStatsSpecialtyValues.Value.unitget;
                }
                WSKeyTokenPropError(wsKey);
                return 0L;
            }
            case "faction": {
                if (!CheckWSTokenCount(wsKey, tokens, 3)) {
                    return 0L;
                }
                string faction = tokens[1];
                if (tokens[2] == "tr5get") {
                    return GetHeroStatsFactionEntity(faction).worldHeroStatsFactionValues.Value.tr5get;
                }
                WSKeyTokenPropError(wsKey);
                return 0L;
            }
            case "unit": {
                if (!CheckWSTokenCount(wsKey, tokens, 3)) {
                    return 0L;
                }
                string unitID = tokens[1];
                if (tokens[2] == "get") {
                    return GetHeroStatsUnitEntity(unitID).worldHeroStatsUnitValues.Value.get;
                }
                WSKeyTokenPropError(wsKey);
                return 0L;
            }
            // The level token must parse as an int and the field must be reach. Either failure
            // falls through to 0.
            case "unitlv": {
                if (!CheckWSTokenCount(wsKey, tokens, 3)) {
                    return 0L;
                }
                if (int.TryParse(tokens[1], out int unitLv) && tokens[2] == "reach") {
                    return GetHeroStatsUnitLvEntity(unitLv).worldHeroStatsUnitLvValues.Value.reach;
                }
                WSKeyTokenPropError(wsKey);
                return 0L;
            }
            // Family stats expose three fields: get, fieldclear and stageclear.
            case "family": {
                if (!CheckWSTokenCount(wsKey, tokens, 3)) {
                    return 0L;
                }
                string family = tokens[1];
                if (tokens[2] == "get") {
                    return GetHeroStatsFamilyEntity(family).worldHeroStatsFamilyValues.Value.get;
                }
                if (tokens[2] == "fieldclear") {
                    return GetHeroStatsFamilyEntity(family).worldHeroStatsFamilyValues.Value.fieldclear;
                }
                if (tokens[2] == "stageclear") {
                    return GetHeroStatsFamilyEntity(family).worldHeroStatsFamilyValues.Value.stageclear;
                }
                WSKeyTokenPropError(wsKey);
                return 0L;
            }
            case "famgr": {
                if (!CheckWSTokenCount(wsKey, tokens, 3)) {
                    return 0L;
                }
                string famGr = tokens[1];
                if (tokens[2] == "get") {
                    return GetHeroStatsFamGrEntity(famGr).worldHeroStatsFamGrValues.Value.get;
                }
                WSKeyTokenPropError(wsKey);
                return 0L;
            }
            case "famgrfac": {
                if (!CheckWSTokenCount(wsKey, tokens, 3)) {
                    return 0L;
                }
                string famGrFac = tokens[1];
                if (tokens[2] == "get") {
                    return GetHeroStatsFamGrFacEntity(famGrFac).worldHeroStatsFamGrFacValues.Value.get;
                }
                WSKeyTokenPropError(wsKey);
                return 0L;
            }
            case "relic": {
                if (!CheckWSTokenCount(wsKey, tokens, 3)) {
                    return 0L;
                }
                string relic = tokens[1];
                if (tokens[2] == "get") {
                    return GetHeroStatsRelicEntity(relic).worldHeroStatsRelicValues.Value.get;
                }
                WSKeyTokenPropError(wsKey);
                return 0L;
            }
            case "regionfam": {
                if (!CheckWSTokenCount(wsKey, tokens, 3)) {
                    return 0L;
                }
                string regionFam = tokens[1];
                if (tokens[2] == "openfam") {
                    return GetHeroStatsRegionFamEntity(regionFam).worldHeroStatsRegionFamValues.Value.openfam;
                }
                WSKeyTokenPropError(wsKey);
                return 0L;
            }
            case "regiongr": {
                if (!CheckWSTokenCount(wsKey, tokens, 3)) {
                    return 0L;
                }
                string regionGr = tokens[1];
                if (tokens[2] == "makerelicset") {
                    return GetHeroStatsRegionGrEntity(regionGr).worldHeroStatsRegionGrValues.Value.makerelicset;
                }
                WSKeyTokenPropError(wsKey);
                return 0L;
            }
            case "facfam": {
                if (!CheckWSTokenCount(wsKey, tokens, 3)) {
                    return 0L;
                }
                string facFam = tokens[1];
                if (tokens[2] == "tr5fam") {
                    return GetHeroStatsFacFamEntity(facFam).worldHeroStatsFacFamValues.Value.tr5fam;
                }
                WSKeyTokenPropError(wsKey);
                return 0L;
            }
            // Two separate fields are kept here, openfam and openfam_ge, matched exactly.
            case "gradeset": {
                if (!CheckWSTokenCount(wsKey, tokens, 3)) {
                    return 0L;
                }
                string gradeSet = tokens[1];
                if (tokens[2] == "openfam") {
                    return GetHeroStatsGradeSetEntity(gradeSet).worldHeroStatsGradeSetValues.Value.openfam;
                }
                if (tokens[2] == "openfam_ge") {
                    return GetHeroStatsGradeSetEntity(gradeSet).worldHeroStatsGradeSetValues.Value.openfam_ge;
                }
                WSKeyTokenPropError(wsKey);
                return 0L;
            }
            case "famset": {
                if (!CheckWSTokenCount(wsKey, tokens, 3)) {
                    return 0L;
                }
                string famSet = tokens[1];
                if (tokens[2] == "highlv") {
                    return GetHeroStatsFamSetEntity(famSet).worldHeroStatsFamSetValues.Value.highlv;
                }
                WSKeyTokenPropError(wsKey);
                return 0L;
            }
            case "activity":
                return 0L;
            default:
                WSKeyTokenPropError(wsKey);
                return 0L;
        }
    }

    public bool GetWSBool(string wsKey) {
        return false;
    }

    public string GetWSStr(string wsKey) {
        return "";
    }

    /// <summary>
    /// Evaluates an integer comparison between a world-state value and cond.rvInt. A null
    /// condition, a right-hand type other than "i", or an operator not listed below gives false.
    /// lvalToAdd shifts the left value to test a prospective state: a current value of 4 with
    /// lvalToAdd 1 makes "&gt;=" against 5 true. Equality uses the single "=" spelling.
    /// </summary>
    public bool CheckWSCond(FF.Types.WorldState.Cond cond, int lvalToAdd = 0) {
        if (cond == null) {
            return false;
        }
        if (cond.rvT != "i") {
            return false;
        }
        // Unknown or malformed keys read as 0 here, so a condition on them is judged as if the
        // value were 0.
        long lval = GetWSInt(cond.lv) + lvalToAdd;
        switch (cond.op) {
            case "<=":
                return lval <= cond.rvInt;
            case ">=":
                return lval >= cond.rvInt;
            case "!=":
                return lval != cond.rvInt;
            case "<":
                return lval < cond.rvInt;
            case ">":
                return lval > cond.rvInt;
            case "=":
                return lval == cond.rvInt;
            default:
                return false;
        }
    }

    /// <summary>
    /// Entitas GetSingleEntity returns null when no entity has the component and throws when more
    /// than one does. The component property dereferences that result, so it throws when the entity
    /// is absent; test hasWorldAccountPower first.
    /// </summary>
    public WorldEntity worldAccountPowerEntity { get { return GetGroup(WorldMatcher.WorldAccountPower).GetSingleEntity(); } }
    public World.AccountPowerComponent worldAccountPower { get { return this.worldAccountPowerEntity.worldAccountPower; } }
    public bool hasWorldAccountPower { get { return worldAccountPowerEntity != null; } }

    /// <summary>
    /// Creates the single account-power entity. It throws when one already exists, to keep the
    /// one-entity rule that GetSingleEntity relies on.
    /// </summary>
    public WorldEntity SetWorldAccountPower(ObscuredLong newValue) {
        if (hasWorldAccountPower) {
            throw new Entitas.EntitasException("Could not set WorldAccountPower!\n" + this + " already has an entity with World.AccountPowerComponent!",
                "You should check if the context already has a worldAccountPowerEntity before setting it or use context.ReplaceWorldAccountPower().");
        }
        var entity = CreateEntity();
        entity.AddWorldAccountPower(newValue);
        return entity;
    }

    /// <summary>
    /// Updates the existing entity in place, or creates it when absent, so it works whether or not
    /// Set was called before.
    /// </summary>
    public void ReplaceWorldAccountPower(ObscuredLong newValue) {
        var entity = worldAccountPowerEntity;
        if (entity == null) {
            entity = SetWorldAccountPower(newValue);
        } else {
            entity.ReplaceWorldAccountPower(newValue);
        }
    }

    /// <summary>
    /// Requires the entity to exist, because a null result from the group is dereferenced.
    /// </summary>
    public void RemoveWorldAccountPower() {
        worldAccountPowerEntity.Destroy();
    }

    /// <summary>
    /// Same singleton pattern, holding activities keyed by an int; worldActivity throws when the
    /// entity is absent.
    /// </summary>
    public WorldEntity worldActivityEntity { get { return GetGroup(WorldMatcher.WorldActivity).GetSingleEntity(); } }
    public World.ActivityComponent worldActivity { get { return worldActivityEntity.worldActivity; } }
    public bool hasWorldActivity { get { return worldActivityEntity != null; } }

    /// <summary>
    /// Throws when an activity entity already exists; use ReplaceWorldActivity to change an
    /// existing one.
    /// </summary>
    public WorldEntity SetWorldActivity(Dictionary<int, ActivityList.Activity> newValues) {
        if (hasWorldActivity) {
            throw new Entitas.EntitasException("Could not set WorldActivity!\n" + this + " already has an entity with World.ActivityComponent!",
                "You should check if the context already has a worldActivityEntity before setting it or use context.ReplaceWorldActivity().");
        }
        var entity = CreateEntity();
        entity.AddWorldActivity(newValues);
        return entity;
    }

    /// <summary>
    /// The dictionary is passed to the component as given, by reference.
    /// </summary>
    public void ReplaceWorldActivity(Dictionary<int, ActivityList.Activity> newValues) {
        var entity = worldActivityEntity;
        if (entity == null) {
            entity = SetWorldActivity(newValues);
        } else {
            entity.ReplaceWorldActivity(newValues);
        }
    }

    public void RemoveWorldActivity() {
        worldActivityEntity.Destroy();
    }

    /// <summary>
    /// Same singleton pattern for received activity records, a map from an int key to a list of
    /// ints.
    /// </summary>
    public WorldEntity worldActivityReceiveEntity { get { return GetGroup(WorldMatcher.WorldActivityReceive).GetSingleEntity(); } }
    public World.ActivityReceiveComponent worldActivityReceive { get { return worldActivityReceiveEntity.worldActivityReceive; } }
    public bool hasWorldActivityReceive { get { return worldActivityReceiveEntity != null; } }

    /// <summary>
    /// Throws when an activity receive entity already exists.
    /// </summary>
    public WorldEntity SetWorldActivityReceive(Dictionary<int, List<int>> newValues) {
        if (hasWorldActivityReceive) {
            throw new Entitas.EntitasException("Could not set WorldActivityReceive!\n" + this + " already has an entity with World.ActivityReceiveComponent!",
                "You should check if the context already has a worldActivityReceiveEntity before setting it or use context.ReplaceWorldActivityReceive().");
        }
        var entity = CreateEntity();
        entity.AddWorldActivityReceive(newValues);
        return entity;
    }

    public void ReplaceWorldActivityReceive(Dictionary<int, List<int>> newValues) {
        var entity = worldActivityReceiveEntity;
        if (entity == null) {
            entity = SetWorldActivityReceive(newValues);
        } else {
            entity.ReplaceWorldActivityReceive(newValues);
        }
    }

    public void RemoveWorldActivityReceive() {
        worldActivityReceiveEntity.Destroy();
    }

    /// <summary>
    /// Same singleton pattern for the set of unit IDs tied to the collection-book open reward.
    /// </summary>
    public WorldEntity worldColBookUnitOpenRewardEntity { get { return GetGroup(WorldMatcher.WorldColBookUnitOpenReward).GetSingleEntity(); } }
    public World.ColBook.UnitOpenRewardComponent worldColBookUnitOpenReward { get { return worldColBookUnitOpenRewardEntity.worldColBookUnitOpenReward; } }
    public bool hasWorldColBookUnitOpenReward { get { return worldColBookUnitOpenRewardEntity != null; } }

    /// <summary>
    /// The HashSet is handed to the component as given, so later changes to it are seen through the
    /// component.
    /// </summary>
    public WorldEntity SetWorldColBookUnitOpenReward(HashSet<string> newUnitIDs) {
        if (hasWorldColBookUnitOpenReward) {
            throw new Entitas.EntitasException("Could not set WorldColBookUnitOpenReward!\n" + this + " already has an entity with World.ColBook.UnitOpenRewardComponent!",
                "You should check if the context already has a worldColBookUnitOpenRewardEntity before setting it or use context.ReplaceWorldColBookUnitOpenReward().");
        }
        var entity = CreateEntity();
        entity.AddWorldColBookUnitOpenReward(newUnitIDs);
        return entity;
    }

    public void ReplaceWorldColBookUnitOpenReward(HashSet<string> newUnitIDs) {
        var entity = worldColBookUnitOpenRewardEntity;
        if (entity == null) {
            entity = SetWorldColBookUnitOpenReward(newUnitIDs);
        } else {
            entity.ReplaceWorldColBookUnitOpenReward(newUnitIDs);
        }
    }

    public void RemoveWorldColBookUnitOpenReward() {
        worldColBookUnitOpenRewardEntity.Destroy();
    }

    /// <summary>
    /// Same singleton pattern for a single double value; worldConnTimeNetPend throws when the
    /// entity is absent.
    /// </summary>
    public WorldEntity worldConnTimeNetPendEntity { get { return GetGroup(WorldMatcher.WorldConnTimeNetPend).GetSingleEntity(); } }
    public World.ConnTimeNetPendComponent worldConnTimeNetPend { get { return worldConnTimeNetPendEntity.worldConnTimeNetPend; } }
    public bool hasWorldConnTimeNetPend { get { return worldConnTimeNetPendEntity != null; } }

    public WorldEntity SetWorldConnTimeNetPend(double newValue) {
        if (hasWorldConnTimeNetPend) {
            throw new Entitas.EntitasException("Could not set WorldConnTimeNetPend!\n" + this + " already has an entity with World.ConnTimeNetPendComponent!",
                "You should check if the context already has a worldConnTimeNetPendEntity before setting it or use context.ReplaceWorldConnTimeNetPend().");
        }
        var entity = CreateEntity();
        entity.AddWorldConnTimeNetPend(newValue);
        return entity;
    }

    public void ReplaceWorldConnTimeNetPend(double newValue) {
        var entity = worldConnTimeNetPendEntity;
        if (entity == null) {
            entity = SetWorldConnTimeNetPend(newValue);
        } else {
            entity.ReplaceWorldConnTimeNetPend(newValue);
        }
    }

    public void RemoveWorldConnTimeNetPend() {
        worldConnTimeNetPendEntity.Destroy();
    }

    /// <summary>
    /// Same singleton pattern for another double value.
    /// </summary>
    public WorldEntity worldConnTimeNowEntity { get { return GetGroup(WorldMatcher.WorldConnTimeNow).GetSingleEntity(); } }
    public World.ConnTimeNowComponent worldConnTimeNow { get { return worldConnTimeNowEntity.worldConnTimeNow; } }
    public bool hasWorldConnTimeNow { get { return worldConnTimeNowEntity != null; } }

    public WorldEntity SetWorldConnTimeNow(double newValue) {
        if (hasWorldConnTimeNow) {
            throw new Entitas.EntitasException("Could not set WorldConnTimeNow!\n" + this + " already has an entity with World.ConnTimeNowComponent!",
                "You should check if the context already has a worldConnTimeNowEntity before setting it or use context.ReplaceWorldConnTimeNow().");
        }
        var entity = CreateEntity();
        entity.AddWorldConnTimeNow(newValue);
        return entity;
    }

    public void ReplaceWorldConnTimeNow(double newValue) {
        var entity = worldConnTimeNowEntity;
        if (entity == null) {
            entity = SetWorldConnTimeNow(newValue);
        } else {
            entity.ReplaceWorldConnTimeNow(newValue);
        }
    }

    public void RemoveWorldConnTimeNow() {
        worldConnTimeNowEntity.Destroy();
    }

    /// <summary>
    /// Same singleton pattern for a third double value.
    /// </summary>
    public WorldEntity worldConnTimeToAddEntity { get { return GetGroup(WorldMatcher.WorldConnTimeToAdd).GetSingleEntity(); } }
    public World.ConnTimeToAddComponent worldConnTimeToAdd { get { return worldConnTimeToAddEntity.worldConnTimeToAdd; } }
    public bool hasWorldConnTimeToAdd { get { return worldConnTimeToAddEntity != null; } }

    /// <summary>
    /// Throws when the entity already exists, like the other Set methods.
    /// </summary>
    public WorldEntity SetWorldConnTimeToAdd(double newValue) {
        if (hasWorldConnTimeToAdd) {
            throw new Entitas.EntitasException("Could not set WorldConnTimeToAdd!\n" + this + " already has an entity with World.ConnTimeToAddComponent!",
                "You should check if the context already has a worldConnTimeToAddEntity before setting it or use context.ReplaceWorldConnTimeToAdd().");
        }
        var entity = CreateEntity();
        entity.AddWorldConnTimeToAdd(newValue);
        return entity;
    }

    public void ReplaceWorldConnTimeToAdd(double newValue) {
        var entity = worldConnTimeToAddEntity;
        if (entity == null) {
            entity = SetWorldConnTimeToAdd(newValue);
        } else {
            entity.ReplaceWorldConnTimeToAdd(newValue);
        }
    }

    public void RemoveWorldConnTimeToAdd() {
        worldConnTimeToAddEntity.Destroy();
    }

    public WorldEntity worldConsumableUpdateTargetEntity { get { return GetGroup(WorldMatcher.WorldConsumableUpdateTarget).GetSingleEntity(); } }

    /// <summary>
    /// A flag marked by the existence of an entity rather than by a value. The setter acts only
    /// when the requested state differs from the current one: setting true with no entity creates
    /// one, setting false destroys it, and repeated sets of the same value do nothing.
    /// </summary>
    public bool isWorldConsumableUpdateTarget {
        get { return worldConsumableUpdateTargetEntity != null; }
        set {
            var entity = worldConsumableUpdateTargetEntity;
            if (value != (entity != null)) {
                if (value) {
                    CreateEntity().isWorldConsumableUpdateTarget = true;
                } else {
                    entity.Destroy();
                }
            }
        }
    }

    /// <summary>
    /// Read accessors for the entry battle status singleton; worldEntryBattleStatus throws when no
    /// entity holds the status, so check hasWorldEntryBattleStatus first.
    /// </summary>
    public WorldEntity worldEntryBattleStatusEntity { get { return GetGroup(WorldMatcher.WorldEntryBattleStatus).GetSingleEntity(); } }
    public World.EntryBattle.StatusComponent worldEntryBattleStatus { get { return worldEntryBattleStatusEntity.worldEntryBattleStatus; } }
    public bool hasWorldEntryBattleStatus { get { return worldEntryBattleStatusEntity != null; } }
}
