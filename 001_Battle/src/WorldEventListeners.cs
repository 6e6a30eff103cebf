/*
 * Declares single-method listener interfaces, each callback receiving a WorldEntity plus the data
 * for one kind of change: unit stats, gears and levels, relics, shop, rank, social, quest, user
 * config, earned values, passive effects and server responses. A subscriber implements only the
 * interfaces it needs. Many values arrive as CodeStage Anti-Cheat obscured types, which convert
 * implicitly to their plain types, while user, count and config callbacks use plain int, bool,
 * string or long. The interfaces sit in the global namespace, so no using directive is needed to
 * reach them.
 */
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// ownerEid, parentType and parentID mirror the ownerEid, passiveEffectParentType and parentID
/// taken by IWorldInstService.CreateWorldInstPassiveEffectInstForUnit, so a handler can relate the
/// entity to the same owner id and parent.
/// </summary>
public interface IWorldPassiveEffectAnyInstListener {
    void OnWorldPassiveEffectAnyInst(WorldEntity entity, GameEnums.PassiveEffectParentType parentType, string parentID, int ownerEid);
}

/// <summary>
/// The amount is a plain int, not an ObscuredInt, and comes with its CrnType.
/// </summary>
public interface IWorldProxyAnyEarnValuListener {
    void OnWorldProxyAnyEarnValu(WorldEntity entity, CrnType crnType, int amount);
}

/// <summary>
/// resp is typed as the base FuncResBase, so a handler that needs command-specific fields must
/// check apiCmd or the runtime type before casting.
/// </summary>
public interface IWorldProxyAnyServerRespListener {
    void OnWorldProxyAnyServerResp(WorldEntity entity, string apiCmd, FF.FuncResBase resp);
}

/// <summary>
/// Passes the ContOpenInst data twice, as a list and as a string-keyed dictionary, along with a
/// double gameTime; the signature alone does not say the two collections hold the same instances.
/// </summary>
public interface IWorldQuestAnyInstsListener {
    void OnWorldQuestAnyInsts(WorldEntity entity, double gameTime, List<FF.GameOpera.JsonObject.ContOpenInst> coInstsArr, Dictionary<string, FF.GameOpera.JsonObject.ContOpenInst> coInstsDic);
}

public interface IWorldRacAnyCountsListener {
    void OnWorldRacAnyCounts(WorldEntity entity, string openID, long selVal, int asCount, int clCount);
}

public interface IWorldRacAnyIDListener {
    void OnWorldRacAnyID(WorldEntity entity, string racID);
}

/// <summary>
/// Has the same signature as IWorldRankTopOrderListener below, so in a class that implements both,
/// only the method name tells the two notifications apart.
/// </summary>
public interface IWorldRankAnyTopOrderListener {
    void OnWorldRankAnyTopOrder(WorldEntity entity, FF.Res.RankQueryTopOrders.TopOrder value);
}

public interface IWorldRankTopOrderListener {
    void OnWorldRankTopOrder(WorldEntity entity, FF.Res.RankQueryTopOrders.TopOrder value);
}

/// <summary>
/// The relic guid is a plain string, while the MCItemID listener passes an ObscuredString.
/// </summary>
public interface IWorldRelicAnyGuidListener {
    void OnWorldRelicAnyGuid(WorldEntity entity, string value);
}

public interface IWorldRelicAnyOfferBoughtListener {
    void OnWorldRelicAnyOfferBought(WorldEntity entity, bool value);
}

/// <summary>
/// Each ObscuredString element converts implicitly to string, which is needed when looking it up in
/// a string-keyed collection.
/// </summary>
public interface IWorldRelicAnyUserSetEffectListener {
    void OnWorldRelicAnyUserSetEffect(WorldEntity entity, List<ObscuredString> relicSetIDs);
}

public interface IWorldRelicMCItemIDListener {
    void OnWorldRelicMCItemID(WorldEntity entity, ObscuredString value);
}

/// <summary>
/// Each shop listener passes one object of its own FF.Res.Shop type; the pass request type comes
/// from FF.Res.ContOpen instead.
/// </summary>
public interface IWorldShopAnyCRMListener {
    void OnWorldShopAnyCRM(WorldEntity entity, FF.Res.Shop.CRM value);
}

public interface IWorldShopAnyDisplayListener {
    void OnWorldShopAnyDisplay(WorldEntity entity, FF.Res.Shop.Display value);
}

public interface IWorldShopAnyPassListener {
    void OnWorldShopAnyPass(WorldEntity entity, FF.Res.Shop.Pass value);
}

public interface IWorldShopAnyPassReqListener {
    void OnWorldShopAnyPassReq(WorldEntity entity, FF.Res.ContOpen.ShopPassReq value);
}

public interface IWorldShopAnyShopPrdListener {
    void OnWorldShopAnyShopPrd(WorldEntity entity, FF.Res.Shop.ShopPrd value);
}

public interface IWorldShopAnySubscrListener {
    void OnWorldShopAnySubscr(WorldEntity entity, FF.Res.Shop.Subscr value);
}

/// <summary>
/// Has the same signature as IWorldSocialPlayerInfoListener below; only the method name separates
/// the two.
/// </summary>
public interface IWorldSocialAnyPlayerInfoListener {
    void OnWorldSocialAnyPlayerInfo(WorldEntity entity, FF.Res.PlayerInfo value);
}

public interface IWorldSocialPlayerInfoListener {
    void OnWorldSocialPlayerInfo(WorldEntity entity, FF.Res.PlayerInfo value);
}

public interface IWorldStoryBookStateListener {
    void OnWorldStoryBookState(WorldEntity entity, GameEnums.StoryBookState value);
}

/// <summary>
/// Every UIStat listener from here through TotalRes takes a WorldEntity and an ObscuredFloat, one
/// interface per stat, so a stat panel implements one interface for each figure it shows. Assigning
/// the value to a float yields the plain number through ObscuredFloat's implicit conversion.
/// </summary>
public interface IWorldUIStatADAmpListener {
    void OnWorldUIStatADAmp(WorldEntity entity, ObscuredFloat value);
}

public interface IWorldUIStatADDefListener {
    void OnWorldUIStatADDef(WorldEntity entity, ObscuredFloat value);
}

public interface IWorldUIStatADDmgReduceListener {
    void OnWorldUIStatADDmgReduce(WorldEntity entity, ObscuredFloat value);
}

public interface IWorldUIStatADDodListener {
    void OnWorldUIStatADDod(WorldEntity entity, ObscuredFloat value);
}

public interface IWorldUIStatADHitListener {
    void OnWorldUIStatADHit(WorldEntity entity, ObscuredFloat value);
}

public interface IWorldUIStatADIgnoreDefListener {
    void OnWorldUIStatADIgnoreDef(WorldEntity entity, ObscuredFloat value);
}

public interface IWorldUIStatADListener {
    void OnWorldUIStatAD(WorldEntity entity, ObscuredFloat value);
}

public interface IWorldUIStatADPeneListener {
    void OnWorldUIStatADPene(WorldEntity entity, ObscuredFloat value);
}

public interface IWorldUIStatADResListener {
    void OnWorldUIStatADRes(WorldEntity entity, ObscuredFloat value);
}

/// <summary>
/// The AP family repeats the nine AD interfaces one for one: the base stat plus Amp, Def,
/// DmgReduce, Dod, Hit, IgnoreDef, Pene and Res.
/// </summary>
public interface IWorldUIStatAPAmpListener {
    void OnWorldUIStatAPAmp(WorldEntity entity, ObscuredFloat value);
}

public interface IWorldUIStatAPDefListener {
    void OnWorldUIStatAPDef(WorldEntity entity, ObscuredFloat value);
}

public interface IWorldUIStatAPDmgReduceListener {
    void OnWorldUIStatAPDmgReduce(WorldEntity entity, ObscuredFloat value);
}

public interface IWorldUIStatAPDodListener {
    void OnWorldUIStatAPDod(WorldEntity entity, ObscuredFloat value);
}

public interface IWorldUIStatAPHitListener {
    void OnWorldUIStatAPHit(WorldEntity entity, ObscuredFloat value);
}

public interface IWorldUIStatAPIgnoreDefListener {
    void OnWorldUIStatAPIgnoreDef(WorldEntity entity, ObscuredFloat value);
}

public interface IWorldUIStatAPListener {
    void OnWorldUIStatAP(WorldEntity entity, ObscuredFloat value);
}

public interface IWorldUIStatAPPeneListener {
    void OnWorldUIStatAPPene(WorldEntity entity, ObscuredFloat value);
}

public interface IWorldUIStatAPResListener {
    void OnWorldUIStatAPRes(WorldEntity entity, ObscuredFloat value);
}

public interface IWorldUIStatAtkDelayListener {
    void OnWorldUIStatAtkDelay(WorldEntity entity, ObscuredFloat value);
}

public interface IWorldUIStatAtkRangeListener {
    void OnWorldUIStatAtkRange(WorldEntity entity, ObscuredFloat value);
}

public interface IWorldUIStatCooltimeListener {
    void OnWorldUIStatCooltime(WorldEntity entity, ObscuredFloat value);
}

public interface IWorldUIStatCriDmgListener {
    void OnWorldUIStatCriDmg(WorldEntity entity, ObscuredFloat value);
}

/// <summary>
/// CriDmg and CriDmg_P are separate interfaces, so implementing one does not implement the other.
/// </summary>
public interface IWorldUIStatCriDmg_PListener {
    void OnWorldUIStatCriDmg_P(WorldEntity entity, ObscuredFloat value);
}

public interface IWorldUIStatCriRateListener {
    void OnWorldUIStatCriRate(WorldEntity entity, ObscuredFloat value);
}

public interface IWorldUIStatCridResListener {
    void OnWorldUIStatCridRes(WorldEntity entity, ObscuredFloat value);
}

public interface IWorldUIStatHPListener {
    void OnWorldUIStatHP(WorldEntity entity, ObscuredFloat value);
}

public interface IWorldUIStatHPRestoreListener {
    void OnWorldUIStatHPRestore(WorldEntity entity, ObscuredFloat value);
}

public interface IWorldUIStatHealIncListener {
    void OnWorldUIStatHealInc(WorldEntity entity, ObscuredFloat value);
}

public interface IWorldUIStatMoveSpeedListener {
    void OnWorldUIStatMoveSpeed(WorldEntity entity, ObscuredFloat value);
}

/// <summary>
/// The Total family has the same nine suffixes, but with TotalAtk in place of a base stat.
/// </summary>
public interface IWorldUIStatTotalAmpListener {
    void OnWorldUIStatTotalAmp(WorldEntity entity, ObscuredFloat value);
}

public interface IWorldUIStatTotalAtkListener {
    void OnWorldUIStatTotalAtk(WorldEntity entity, ObscuredFloat value);
}

public interface IWorldUIStatTotalDefListener {
    void OnWorldUIStatTotalDef(WorldEntity entity, ObscuredFloat value);
}

public interface IWorldUIStatTotalDmgReduceListener {
    void OnWorldUIStatTotalDmgReduce(WorldEntity entity, ObscuredFloat value);
}

public interface IWorldUIStatTotalDodListener {
    void OnWorldUIStatTotalDod(WorldEntity entity, ObscuredFloat value);
}

public interface IWorldUIStatTotalHitListener {
    void OnWorldUIStatTotalHit(WorldEntity entity, ObscuredFloat value);
}

public interface IWorldUIStatTotalIgnoreDefListener {
    void OnWorldUIStatTotalIgnoreDef(WorldEntity entity, ObscuredFloat value);
}

public interface IWorldUIStatTotalPeneListener {
    void OnWorldUIStatTotalPene(WorldEntity entity, ObscuredFloat value);
}

public interface IWorldUIStatTotalResListener {
    void OnWorldUIStatTotalRes(WorldEntity entity, ObscuredFloat value);
}

/// <summary>
/// Takes two bools, dirty and avail, unlike the single-value bool listeners; the non-Any ascend
/// listener below has the same parameters.
/// </summary>
public interface IWorldUnitAnyAscendAvailListener {
    void OnWorldUnitAnyAscendAvail(WorldEntity entity, bool dirty, bool avail);
}

public interface IWorldUnitAnyGuidListener {
    void OnWorldUnitAnyGuid(WorldEntity entity, string value);
}

public interface IWorldUnitAscendAvailListener {
    void OnWorldUnitAscendAvail(WorldEntity entity, bool dirty, bool avail);
}

/// <summary>
/// The level arrives as an ObscuredInt, which converts implicitly to int.
/// </summary>
public interface IWorldUnitFollowLevelListener {
    void OnWorldUnitFollowLevel(WorldEntity entity, ObscuredInt value);
}

/// <summary>
/// Each gear part, GA, GB and GC, has a pair of interfaces: one takes a bool BetterAvail value and
/// one takes the gear's guid string, six interfaces in all.
/// </summary>
public interface IWorldUnitGearPartGABetterAvailListener {
    void OnWorldUnitGearPartGABetterAvail(WorldEntity entity, bool value);
}

public interface IWorldUnitGearPartGAListener {
    void OnWorldUnitGearPartGA(WorldEntity entity, string gearGuid);
}

public interface IWorldUnitGearPartGBBetterAvailListener {
    void OnWorldUnitGearPartGBBetterAvail(WorldEntity entity, bool value);
}

public interface IWorldUnitGearPartGBListener {
    void OnWorldUnitGearPartGB(WorldEntity entity, string gearGuid);
}

public interface IWorldUnitGearPartGCBetterAvailListener {
    void OnWorldUnitGearPartGCBetterAvail(WorldEntity entity, bool value);
}

public interface IWorldUnitGearPartGCListener {
    void OnWorldUnitGearPartGC(WorldEntity entity, string gearGuid);
}

/// <summary>
/// The skill level arrives as an ObscuredInt, and its level-up availability comes separately as a
/// plain bool.
/// </summary>
public interface IWorldUnitUpperPassiveSkillLevelListener {
    void OnWorldUnitUpperPassiveSkillLevel(WorldEntity entity, ObscuredInt value);
}

public interface IWorldUnitUpperPassiveSkillLevelUpAvailListener {
    void OnWorldUnitUpperPassiveSkillLevelUpAvail(WorldEntity entity, bool value);
}

/// <summary>
/// From here the user listeners pass plain int, bool or string values, and config values are split
/// by type into Bool, Int, String and ForDay interfaces.
/// </summary>
public interface IWorldUserAnyChatChannerNoListener {
    void OnWorldUserAnyChatChannerNo(WorldEntity entity, int value);
}

public interface IWorldUserAnyConfigBoolValueListener {
    void OnWorldUserAnyConfigBoolValue(WorldEntity entity, bool value);
}

public interface IWorldUserAnyConfigForDayListener {
    void OnWorldUserAnyConfigForDay(WorldEntity entity, int value);
}

public interface IWorldUserAnyConfigIntValueListener {
    void OnWorldUserAnyConfigIntValue(WorldEntity entity, int value);
}

public interface IWorldUserAnyConfigStringValueListener {
    void OnWorldUserAnyConfigStringValue(WorldEntity entity, string value);
}

public interface IWorldUserAnyGreetingListener {
    void OnWorldUserAnyGreeting(WorldEntity entity, string value);
}

public interface IWorldUserAnyNickChangeCountListener {
    void OnWorldUserAnyNickChangeCount(WorldEntity entity, int value);
}

public interface IWorldUserAnyNickNameListener {
    void OnWorldUserAnyNickName(WorldEntity entity, string value);
}

public interface IWorldUserAnyPortraitListener {
    void OnWorldUserAnyPortrait(WorldEntity entity, string value);
}

/// <summary>
/// The play count comes as a plain long.
/// </summary>
public interface IWorldWSAnyPlayCountListener {
    void OnWorldWSAnyPlayCount(WorldEntity entity, long value);
}
