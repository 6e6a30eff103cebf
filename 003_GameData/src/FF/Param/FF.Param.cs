/*
 * Declares serializable data classes grouped by area: embassy, event, field, friend, gacha, gear,
 * dungeon, inventory, account, message, market, shop, snapshot, story and unit. Nearly every class
 * derives from FuncParam and holds only public fields, mostly string IDs or GUIDs, int levels and
 * counts, long totals, bools and lists. GallerySellRelicV2 is the only class with a constructor,
 * and no class declares a method. Fields have no initializers, so any field a caller does not
 * assign stays at its default: null for strings and lists, 0 for numbers, false for bools. Several
 * classes have no fields at all and carry meaning through their type alone.
 */
using System.Collections.Generic;
using FENVOLIA.Backend;
namespace FF.Param {
    /// <summary>
    /// Serializable is repeated on every class because the attribute is not inherited, so a
    /// subclass of a serializable base is not marked serializable unless it has its own attribute.
    /// </summary>
    [System.Serializable]
    public class EmbassyRegionLevelUp : FuncParam {
        /// <summary>
        /// Left unassigned, regionID stays null.
        /// </summary>
        public string regionID;
        /// <summary>
        /// nextLevel is a plain int that this class does not bound, and it is 0 when unset.
        /// </summary>
        public int    nextLevel;
    }
    [System.Serializable]
    public class EmbassyCheatSetRegionLevel : FuncParam {
        public string regionID;
        /// <summary>
        /// This field is named level rather than nextLevel, so this class and EmbassyRegionLevelUp
        /// do not share field names even though both hold one region string and one int.
        /// </summary>
        public int    level;
    }
    [System.Serializable]
    public class EmbassySkillLevelUp : FuncParam {
        public string regionID;
        /// <summary>
        /// A skill is addressed by regionID and skillID together, and both are needed to name one
        /// entry.
        /// </summary>
        public string skillID;
        public int    nextLevel;
    }
    [System.Serializable]
    public class EmbassyCheatSetSkillLevel : FuncParam {
        public string regionID;
        public string skillID;
        public int    level;
    }
    [System.Serializable]
    public class EmbassySkillReset : FuncParam {
        public string regionID;
    }
    [System.Serializable]
    public class EmbassyUnsetLvSyncLead : FuncParam {
        public string regionID;
    }
    [System.Serializable]
    public class EmbassySetLvSyncLead : FuncParam {
        public string regionID;
        public string unitGuid;
    }
    [System.Serializable]
    public class EmbassyAddLvSyncFollow : FuncParam {
        public string regionID;
        /// <summary>
        /// followIdx is an int slot index within the region. Add pairs it with a unitGuid, while
        /// Remove and ResetLvSyncFollowCool name the slot by index alone.
        /// </summary>
        public int    followIdx;
        public string unitGuid;
    }
    [System.Serializable]
    public class EmbassyRemoveLvSyncFollow : FuncParam {
        public string regionID;
        public int    followIdx;
    }
    [System.Serializable]
    public class EmbassyResetLvSyncFollowCool : FuncParam {
        public string regionID;
        public int    followIdx;
    }
    /// <summary>
    /// The event classes share eventID as a string key but have no common base class, so each type
    /// declares its own copy of the field.
    /// </summary>
    [System.Serializable]
    public class EventTakeEventBoardReward : FuncParam {
        public string eventID;
    }
    [System.Serializable]
    public class EventTakeLoginEventReward : FuncParam {
        public string eventID;
        /// <summary>
        /// day is an int with no range set here, and it is 0 when unset.
        /// </summary>
        public int    day;
    }
    [System.Serializable]
    public class EventTakeIAREventReward : FuncParam {
        public string eventID;
    }
    [System.Serializable]
    public class EventFinishDailyEvent : FuncParam {
        /// <summary>
        /// This is the one event class whose key is named deaID rather than eventID.
        /// </summary>
        public string deaID;
    }
    [System.Serializable]
    public class EventTakeDailyEventReward : FuncParam {
        public string eventID;
        public int    point;
    }
    [System.Serializable]
    public class EventTakeConnTimeEventReward : FuncParam {
        /// <summary>
        /// day and minute are two separate ints, not one combined time value.
        /// </summary>
        public string eventID;
        public int    day;
        public int    minute;
    }
    [System.Serializable]
    public class FieldStartBattle : FuncParam {
        /// <summary>
        /// zoneToTry is a plain int, and FieldFinishBattle below repeats it alongside the result
        /// flags.
        /// </summary>
        public int zoneToTry;
    }
    [System.Serializable]
    public class FieldFinishBattle : FuncParam {
        public int  zoneToTry;
        /// <summary>
        /// win and skipped are independent bools, so all four combinations can be built, and both
        /// default to false.
        /// </summary>
        public bool win;
        public bool skipped;
    }
    /// <summary>
    /// FieldUpdateIdleStack, FieldGetFreeIdleStackInfo and FieldTakeIdleStack have no fields, so
    /// the type itself is the only information each carries.
    /// </summary>
    [System.Serializable]
    public class FieldUpdateIdleStack : FuncParam {
    }
    [System.Serializable]
    public class FieldTakeQuickStack : FuncParam {
        /// <summary>
        /// category is an int rather than an enum, so this class does not fix which values are
        /// accepted.
        /// </summary>
        public int category;
    }
    [System.Serializable]
    public class FieldGetFreeIdleStackInfo : FuncParam {
    }
    [System.Serializable]
    public class FieldTakeIdleStack : FuncParam {
    }
    [System.Serializable]
    public class FieldTestGetRewardBuffsActive : FuncParam {
        public string rewFeat;
    }
    /// <summary>
    /// oldLv, newLv and expToUse travel together, and this class computes none of them from the
    /// others, so the caller must keep the three consistent.
    /// </summary>
    [System.Serializable]
    public class FieldLevelUpHero : FuncParam {
        public int oldLv;
        public int newLv;
        public int expToUse;
    }
    [System.Serializable]
    public class DungeonUnlockArea : FuncParam {
        public int area;
    }
    [System.Serializable]
    public class FriendQueryFriends : FuncParam {
    }
    /// <summary>
    /// FriendActionBase holds the two fields shared by the seven friend classes derived from it
    /// below. None of those subclasses adds a field, so they differ only by type.
    /// </summary>
    [System.Serializable]
    public class FriendActionBase : FuncParam {
        public string frGaUID;
        /// <summary>
        /// This field sits beside frGaUID in every derived class and is null when unset.
        /// </summary>
        public string cheat_myGaUID;
    }
    [System.Serializable]
    public class FriendSendFrReq : FriendActionBase {
    }
    [System.Serializable]
    public class FriendAcceptFrReq : FriendActionBase {
    }
    [System.Serializable]
    public class FriendCancelFrReq : FriendActionBase {
    }
    [System.Serializable]
    public class FriendRejectFrReq : FriendActionBase {
    }
    [System.Serializable]
    public class FriendUnfriend : FriendActionBase {
    }
    [System.Serializable]
    public class FriendSendFrPoint : FriendActionBase {
    }
    [System.Serializable]
    public class FriendReceiveFrPoint : FriendActionBase {
    }
    /// <summary>
    /// These four friend classes derive directly from FuncParam rather than FriendActionBase, so
    /// they carry neither frGaUID nor cheat_myGaUID.
    /// </summary>
    [System.Serializable]
    public class FriendRefreshFrRecoV2 : FuncParam {
    }
    [System.Serializable]
    public class FriendSendRcvAllFrPoints : FuncParam {
    }
    [System.Serializable]
    public class FriendAcceptAllFrReqs : FuncParam {
    }
    [System.Serializable]
    public class FriendRejectAllFrReqs : FuncParam {
    }
    [System.Serializable]
    public class FriendSearch : FuncParam {
        /// <summary>
        /// keyword is a free string, and this class places no length or format rule on it.
        /// </summary>
        public string keyword;
    }
    /// <summary>
    /// ShopGachaV4 carries three separate open IDs beside menuID, and any of them left unassigned
    /// stays null.
    /// </summary>
    [System.Serializable]
    public class ShopGachaV4 : FuncParam {
        public string menuID;
        /// <summary>
        /// pickCount and costNo are ints with no range set here, and both default to 0.
        /// </summary>
        public int    pickCount;
        public int    costNo;
        public string regionOpenID;
        public string pickupOpenID;
        public string limitOpenID;
    }
    [System.Serializable]
    public class ShopGachaOpenRegionMenu : FuncParam {
        public string regionOpenID;
        public string menuID;
    }
    [System.Serializable]
    public class GachaSetPickupUnitID : FuncParam {
        public string unitID;
    }
    [System.Serializable]
    public class GameLogSendCommons : FuncParam {
        /// <summary>
        /// LogData is nested and derives from FuncParam itself. It needs its own Serializable
        /// attribute because a nested type does not take the attribute of its outer type.
        /// </summary>
        [System.Serializable]
        public class LogData : FuncParam {
            public string name;
            public string datastr;
        }
        /// <summary>
        /// logs has no initializer, so it starts null rather than empty, and code that adds entries
        /// must assign a list first.
        /// </summary>
        public List<LogData> logs;
    }
    [System.Serializable]
    public class GearPutOnGearV2 : FuncParam {
        public string unitGuid;
        /// <summary>
        /// oldGearGuid is a GUID string while coldGearID is an ID string, so the two fields hold
        /// different kinds of key.
        /// </summary>
        public string oldGearGuid;
        public string coldGearID;
    }
    [System.Serializable]
    public class GearTakeOffGearV2 : FuncParam {
        public string unitGuid;
        /// <summary>
        /// part is a string, not an enum, so its accepted values are not fixed by this class.
        /// </summary>
        public string part;
    }
    [System.Serializable]
    public class GearTakeOffGearAllV2 : FuncParam {
        public string unitGuid;
    }
    [System.Serializable]
    public class GearUpgradeGearV2 : FuncParam {
        /// <summary>
        /// MatColdGear does not derive from FuncParam. It is a plain serializable pair of cgID and
        /// cnt used as list elements.
        /// </summary>
        [System.Serializable]
        public class MatColdGear {
            public string cgID;
            public int    cnt;
        }
        public string gearGuid;
        /// <summary>
        /// matCGs defaults to null. Each element pairs one cgID with a count, and the list itself
        /// does nothing to merge repeated IDs.
        /// </summary>
        public List<MatColdGear> matCGs;
    }
    [System.Serializable]
    public class GearPutOnAutoV2 : FuncParam {
        public string unitGuid;
        /// <summary>
        /// coldGearIDs is an ordered list, null unless assigned, and duplicates are not filtered
        /// here.
        /// </summary>
        public List<string> coldGearIDs;
    }
    [System.Serializable]
    public class GearSwitchGear : FuncParam {
        /// <summary>
        /// The fields come in numbered pairs: unitGuid1 goes with gearGuid1 and unitGuid2 with
        /// gearGuid2, a pairing set by naming only.
        /// </summary>
        public string unitGuid1;
        public string unitGuid2;
        public string gearGuid1;
        public string gearGuid2;
    }
    [System.Serializable]
    public class HeroClibotForceHeroLevel : FuncParam {
        public int heroLevel;
    }
    [System.Serializable]
    public class HeroSetBuffSpeedMode : FuncParam {
        /// <summary>
        /// speedMode is an int rather than an enum, so which values are valid is not fixed in this
        /// class.
        /// </summary>
        public int speedMode;
    }
    [System.Serializable]
    public class SetTutoDone : FuncParam {
        public string tutoID;
    }
    [System.Serializable]
    public class PlayerReceiveUnitDiamond : FuncParam {
        public string typeID;
    }
    [System.Serializable]
    public class PlayerGetUnitMap : FuncParam {
    }
    [System.Serializable]
    public class TDIncidentStartBattle : FuncParam {
        /// <summary>
        /// All four TDIncident classes key on the string openID.
        /// </summary>
        public string openID;
    }
    [System.Serializable]
    public class TDIncidentFinishBattle : FuncParam {
        public string openID;
        public bool   skipped;
        public bool   victory;
        /// <summary>
        /// record is a long, so it holds values wider than the int fields used for counts elsewhere
        /// in this file.
        /// </summary>
        public long   record;
    }
    [System.Serializable]
    public class TDIncidentAutoFinish : FuncParam {
        public string openID;
    }
    [System.Serializable]
    public class TDIncidentAddCount : FuncParam {
        public string openID;
    }
    [System.Serializable]
    public class InfiDgnStartBattle : FuncParam {
        /// <summary>
        /// abyssNo and level together select the battle, and InfiDgnFinishBattle repeats both
        /// alongside the result flags.
        /// </summary>
        public int abyssNo;
        public int level;
    }
    [System.Serializable]
    public class InfiDgnFinishBattle : FuncParam {
        public int  abyssNo;
        public int  level;
        public bool skipped;
        public bool victory;
    }
    [System.Serializable]
    public class InfiDgnSelectBuff : FuncParam {
        public int    abyssNo;
        public string buffSpe;
        /// <summary>
        /// nextBuffLv is the int target level sent with the buffSpe string and the abyssNo.
        /// </summary>
        public int    nextBuffLv;
    }
    [System.Serializable]
    public class InfiDgnResetBuff : FuncParam {
        public int abyssNo;
    }
    [System.Serializable]
    public class InfiDgnGotoNext : FuncParam {
        public int nextAbyssNo;
    }
    [System.Serializable]
    public class InvenSellItem : FuncParam {
        public string itemID;
        public int    count;
    }
    [System.Serializable]
    public class InvenSellItems : FuncParam {
        /// <summary>
        /// itemIDs and counts are two separate lists with no type tying them together, so pairing
        /// them by index and keeping their lengths equal is up to the code that fills them.
        /// </summary>
        public List<string> itemIDs;
        public List<int>    counts;
    }
    [System.Serializable]
    public class InvenOpenPot : FuncParam {
        public string itemID;
        public int    count;
        public int    costNo;
    }
    [System.Serializable]
    public class InvenUnsetNewAdded : FuncParam {
        /// <summary>
        /// These are three independent lists, and any of them stays null if it is not assigned.
        /// </summary>
        public List<string> itemIDs;
        public List<string> cgIDs;
        public List<string> crIDs;
    }
    [System.Serializable]
    public class InvenUseUnitPiece : FuncParam {
        public string itemID;
        /// <summary>
        /// times is an int count with no bound in this class, and it is 0 when unset.
        /// </summary>
        public int    times;
    }
    [System.Serializable]
    public class InvenUseGachaPiece : FuncParam {
        public string itemID;
        public int    times;
    }
    [System.Serializable]
    public class InvenUseGachaTicket : FuncParam {
        public string itemID;
        public int    count;
    }
    [System.Serializable]
    public class InvenUseStageDrop : FuncParam {
        public string itemID;
        public int    count;
    }
    [System.Serializable]
    public class InvenUseValuBox : FuncParam {
        public string itemID;
        public int    count;
    }
    [System.Serializable]
    public class InvenUseSelectable : FuncParam {
        /// <summary>
        /// SelCount is nested and derives from FuncParam. It pairs an int idx with an int count.
        /// </summary>
        [System.Serializable]
        public class SelCount : FuncParam {
            public int idx;
            public int count;
        }
        public string         itemID;
        /// <summary>
        /// selCounts starts null. A selectable item with several chosen entries is expressed as
        /// several SelCount elements in this one list.
        /// </summary>
        public List<SelCount> selCounts;
    }
    // account
    [System.Serializable]
    public class AccountCreate : FuncParam {
        [System.Serializable]
        public class Agrees : FuncParam {
            public bool service;
            public bool policy;
            public bool push;
            public bool pushnight;
        }
        public string countryCode;
        public string gdprAuthKey;
        public string guid;
        /// <summary>
        /// agrees is a reference field that starts null, so an Agrees instance must be assigned
        /// before its flags can be set.
        /// </summary>
        public Agrees agrees;
    }
    [System.Serializable]
    public class AccountAccess : FuncParam {
        public string guid;
        /// <summary>
        /// AccountAccess holds only strings. passKey and actoken travel beside guid in the same
        /// object.
        /// </summary>
        public string passKey;
        public string actoken;
        public string channel;
        public string subchannel;
        public string mid;
        public string os;
    }
    [System.Serializable]
    public class AccountSendGdprAuthEmail : FuncParam {
        public string email;
        public string countryCode;
    }
    [System.Serializable]
    public class AccountCheckGdprAuthEmail : FuncParam {
        public string authKey;
    }
    [System.Serializable]
    public class PlayerCreate : FuncParam {
        public string guid;
        public string passKey;
        public string serverID;
    }
    [System.Serializable]
    public class AccountStopAccount : FuncParam {
    }
    /// <summary>
    /// name is a free string rather than a choice among the four Agrees flags, so this class does
    /// not check the flag name.
    /// </summary>
    [System.Serializable]
    public class AccountSetAgree : FuncParam {
        public string name;
        public bool   value;
    }
    [System.Serializable]
    public class LearnGuideAddGuideStepDone : FuncParam {
        public string guideID;
        public string stepID;
    }
    [System.Serializable]
    public class LearnGuideSetGuideFinished : FuncParam {
        public string guideID;
    }
    [System.Serializable]
    public class PlayerLogin : FuncParam {
        public string guid;
        public string accKey;
        public string langCode;
    }
    [System.Serializable]
    public class MarketOpenSet : FuncParam {
        public string openID;
    }
    [System.Serializable]
    public class MarketRefreshSet : FuncParam {
        public string openID;
        /// <summary>
        /// free defaults to false when unset.
        /// </summary>
        public bool   free;
    }
    [System.Serializable]
    public class MarketBuyPrd : FuncParam {
        public string guid;
    }
    [System.Serializable]
    public class SpecialBuyPrd : FuncParam {
        public string guid;
        /// <summary>
        /// buycount is an int quantity sent with the product guid, and it is 0 when unset.
        /// </summary>
        public int    buycount;
    }
    /// <summary>
    /// MsgRead, MsgRcv and MsgDel declare the same three fields but share no base class, so a field
    /// added to one does not appear in the others.
    /// </summary>
    [System.Serializable]
    public class MsgRead : FuncParam {
        public string msgType;
        public string msgGUID;
        public string goHashMTA;
    }
    [System.Serializable]
    public class MsgRcv : FuncParam {
        public string msgType;
        public string msgGUID;
        public string goHashMTA;
    }
    [System.Serializable]
    public class MsgDel : FuncParam {
        public string msgType;
        public string msgGUID;
        public string goHashMTA;
    }
    [System.Serializable]
    public class MsgRandom : FuncParam {
        public int count;
    }
    [System.Serializable]
    public class MsgDelAll : FuncParam {
        public List<string> msgGUIDs;
    }
    [System.Serializable]
    public class OfficeBeginSearch : FuncParam {
        /// <summary>
        /// Info is a plain nested class, not a FuncParam, that pairs one mainID with a list of
        /// unitGuids.
        /// </summary>
        [System.Serializable]
        public class Info {
            public string       mainID;
            public List<string> unitGuids;
        }
        /// <summary>
        /// forGameDay is an int, and infos may hold several Info entries in one object.
        /// </summary>
        public int       forGameDay;
        public List<Info> infos;
    }
    [System.Serializable]
    public class OfficeFinishSearch : FuncParam {
        public List<string> mainIDs;
    }
    [System.Serializable]
    public class OneTimeRewardTakeReward : FuncParam {
        public string otrID;
    }
    [System.Serializable]
    public class SetMember : FuncParam {
        public string       partyID;
        public List<string> unitGuids;
        /// <summary>
        /// power is a long carried beside the unit list, and this class does not compute it from
        /// unitGuids.
        /// </summary>
        public long         power;
    }
    [System.Serializable]
    public class ArenaUpdateDefenseParty : FuncParam {
        public string openID;
    }
    [System.Serializable]
    public class RankQueryRank : FuncParam {
        public string rankMainID;
    }
    [System.Serializable]
    public class RankQueryTopRanks : FuncParam {
    }
    [System.Serializable]
    public class RankQueryTopOrders : FuncParam {
    }
    [System.Serializable]
    public class RankTakeOrderReward : FuncParam {
        public string rankRewScoreTypeID;
    }
    [System.Serializable]
    public class GalleryDisplayRelicV2 : FuncParam {
        /// <summary>
        /// Display takes a crID while Undisplay below takes a relicGuid, so the two classes
        /// identify the relic by different keys.
        /// </summary>
        public string crID;
    }
    [System.Serializable]
    public class GalleryUndisplayRelicV2 : FuncParam {
        public string relicGuid;
    }
    [System.Serializable]
    public class GallerySellRelicV2 : FuncParam {
        /// <summary>
        /// CRIDCount is nested, derives from FuncParam and pairs one crID with an int count.
        /// </summary>
        [System.Serializable]
        public class CRIDCount : FuncParam {
            public string crID;
            public int    count;
        }
        /// <summary>
        /// The constructor below sets crIDCounts, but as a public field it can still be replaced or
        /// extended afterwards.
        /// </summary>
        public List<CRIDCount> crIDCounts;

        /// <summary>
        /// This is the only constructor, so the class gets no implicit parameterless one. It wraps
        /// one crID and count in a list of one element. For example, GallerySellRelicV2("r", 3)
        /// yields crIDCounts holding a single entry with count 3. base() runs FuncParam's
        /// parameterless constructor first.
        /// </summary>
        public GallerySellRelicV2(string crID, int count) : base() {
            // A new list is built on every construction, so two instances never share one
            // crIDCounts list.
            this.crIDCounts = new List<CRIDCount> {
                new CRIDCount { crID = crID, count = count }
            };
        }
    }
    [System.Serializable]
    public class ReportWriteClientLog : FuncParam {
        public string logType;
        public string message;
        public string stackTrace;
        public string version;
        /// <summary>
        /// buildNo is an int, while version is kept as a string.
        /// </summary>
        public int    buildNo;
        public string platform;
    }
    [System.Serializable]
    public class ReportWritePurchaseLog : FuncParam {
        /// <summary>
        /// logIdx is an int that orders or numbers the entry, and it is 0 when unset.
        /// </summary>
        public int    logIdx;
        public string step;
        public string state;
        public string message;
        public string shopProductID;
        public string inAppID;
        public string storeProductID;
        public string transactionID;
        /// <summary>
        /// receipt is stored as a plain string, and this class does not parse or check it.
        /// </summary>
        public string receipt;
        public string version;
        public int    buildNo;
        public string platform;
        /// <summary>
        /// Carries the Unity log entries gathered around a purchase step along with the purchase
        /// record. The element type comes from FENVOLIA.Unity, so it must stay serializable for
        /// this request to serialize.
        /// </summary>
        public List<FENVOLIA.Unity.UnityLogStack.UnityLog> unityLogs;
    }
    [System.Serializable]
    public class TDACOpenAssault : FuncParam {
        public string openID;
    }
    [System.Serializable]
    public class TDACStartAssault : FuncParam {
        public string openID;
    }
    [System.Serializable]
    public class TDACFinishAssault : FuncParam {
        public string openID;
        /// <summary>
        /// skipped and victory are independent bools, both false by default.
        /// </summary>
        public bool skipped;
        public bool victory;
    }
    [System.Serializable]
    public class TDACStartClash : FuncParam {
        public string openID;
    }
    [System.Serializable]
    public class TDACFinishClash : FuncParam {
        public string openID;
        public bool   skipped;
        public bool   victory;
    }
    [System.Serializable]
    public class TDACTestResetStates : FuncParam {
        public string openID;
    }
    [System.Serializable]
    public class TDEclipseStart : FuncParam {
        /// <summary>
        /// eclipseGrade is a string, autoClear a bool and testSeasonIdx an int that is 0 when
        /// unset.
        /// </summary>
        public string eclipseGrade;
        public bool   autoClear;
        public string seasonOpenID;
        public int    testSeasonIdx;
    }
    [System.Serializable]
    public class TDEclipseFinish : FuncParam {
        public int waveCount;
    }
    [System.Serializable]
    public class TDNightmareOpen : FuncParam {
        public string openID;
    }
    [System.Serializable]
    public class TDNightmareStart : FuncParam {
        public string openID;
        /// <summary>
        /// stage is an int that TDNightmareFinish repeats together with its result flags.
        /// </summary>
        public int    stage;
    }
    [System.Serializable]
    public class TDNightmareFinish : FuncParam {
        public string openID;
        public int    stage;
        public bool   skipped;
        public bool   victory;
    }
    [System.Serializable]
    public class TDNightmareSkipStages : FuncParam {
        public string openID;
    }
    /// <summary>
    /// This class has no fields, so its type alone identifies it.
    /// </summary>
    [System.Serializable]
    public class TDNightmareTestResetStates : FuncParam {
    }

    [System.Serializable]
    public class LoginServerInfo : FuncParam {
        public string uid;
    }

    [System.Serializable]
    public class SaveLoginServer : FuncParam {
        public string uid;
        public string server_id;
    }

    [System.Serializable]
    public class ShopGachaSimple : FuncParam {
        public string openID  ;
        public int    count   ;
    }

    /// <summary>
    /// Obsolete makes the compiler warn at every use of ShopBuyPrdV2. ShopBuyPrdV3 below takes
    /// pageOpenID plus shopPrdID where this class took a single prdOpenID.
    /// </summary>
    [System.Obsolete]
    [System.Serializable]
    public class ShopBuyPrdV2 : FuncParam {
        public string prdOpenID ;
    }

    [System.Serializable]
    public class ShopRefreshPage : FuncParam {
        public string pageOpenID ;
    }

    [System.Serializable]
    public class ShopRefreshAllPages : FuncParam {
    }

    [System.Serializable]
    public class ShopBuyPrdV3 : FuncParam {
        public string pageOpenID ;
        public string shopPrdID  ;
    }

    /// <summary>
    /// Obsolete here also triggers a compiler warning at each use. ShopTestBuyPrdInAppV3 below adds
    /// pageOpenID, shopPrdID and an optional index list.
    /// </summary>
    [System.Obsolete]
    [System.Serializable]
    public class ShopTestBuyPrdInAppV2 : FuncParam {
        public string prdOpenID ;
    }

    [System.Serializable]
    public class InAppFinishPurchaseV2 : FuncParam {
        /// <summary>
        /// orderOrTransID is a single string, and the class records no flag saying which kind of
        /// identifier it holds.
        /// </summary>
        public string orderOrTransID;
        public string receipt       ;
        public string platform      ;
        public string clibot_product_id;
    }

    [System.Serializable]
    public class ShopTestBuyPrdInAppV3 : FuncParam {
        public string pageOpenID ;
        public string shopPrdID  ;
        /// <summary>
        /// optionalValuIndex is a list of ints that stays null unless assigned.
        /// </summary>
        public List<int> optionalValuIndex;
    }

    [System.Serializable]
    public class ShopClaimPassOptional : FuncParam {
        /// <summary>
        /// passIndex and optionalChoice are ints that default to 0, sent with the pass openID.
        /// </summary>
        public int    passIndex;
        public string openID;
        public int    optionalChoice;
    }

    [System.Serializable]
    public class ShopOrderStatusReq : FuncParam {
        public string order_id;
    }

    [System.Serializable]
    public class InAppCreatePurchaseV3 : FuncParam {
        public string pageOpenID ;
        public string shopPrdID  ;
        public string platform   ;
        public string actoken    ;
        public string mid        ;
        public string uid        ;
        public string sid        ;
        /// <summary>
        /// amount is a string, not a number, so its format is whatever the caller writes into it.
        /// </summary>
        public string amount     ;
        public string product_id ;
        public string channel    ;
        public string subchannel ;
        public string os         ;
        public string bundleid   ;
        /// <summary>
        /// This list is null unless assigned, like the one in ShopTestBuyPrdInAppV3.
        /// </summary>
        public List<int> optionalValuIndex;
    }

    [System.Serializable]
    public class ShopClaimSpeWorld : FuncParam {
        public int area;
    }

    [System.Serializable]
    public class ShopClaimPass : FuncParam {
        public int    subLv;
        public string openID;
        public int    rewardNo;
    }

    [System.Serializable]
    public class ShopStartCRM : FuncParam {
        public string shopCRMID ;
    }

    [System.Serializable]
    public class ShopClaimAbyssWorld : FuncParam {
        public int area;
    }

    [System.Serializable]
    public class ShopSUbscrClaimSubscr : FuncParam {
        public string subscrID ;
        /// <summary>
        /// claimDay is an int with no range set here.
        /// </summary>
        public int    claimDay ;
    }

    [System.Serializable]
    public class SnapshotSaveSnapshot : FuncParam {
        public string ssname;
    }
    [System.Serializable]
    public class SnapshotListSnapshot : FuncParam {
    }
    [System.Serializable]
    public class SnapshotLoadSnapshot : FuncParam {
        public string ssname;
    }
    [System.Serializable]
    public class SnapshotDeleteSnapshot : FuncParam {
        public string ssname;
    }
    [System.Serializable]
    public class SocialGetPlayerINfos : FuncParam {
        /// <summary>
        /// plGaUIDs allows several players to be named in one object, and it is null when unset.
        /// </summary>
        public List<string> plGaUIDs;
    }
    /// <summary>
    /// BattleStats and BattleUnitStat do not derive from FuncParam. They are plain serializable
    /// holders, with BattleStats wrapping a list of per-unit entries.
    /// </summary>
    [System.Serializable]
    public class BattleStats {
        public List<BattleUnitStat> units;
    }
    [System.Serializable]
    public class BattleUnitStat {
        public string unitID;
        public string guid;
        /// <summary>
        /// deal is a long per unit, and no total across units is stored.
        /// </summary>
        public long   deal;
    }
    [System.Serializable]
    public class StoryBookBegin : FuncParam {
        public string storyBookID;
    }
    [System.Serializable]
    public class StoryFinishAsmt : FuncParam {
        public string asmtID;
    }
    [System.Serializable]
    public class UnitDisassem : FuncParam {
        /// <summary>
        /// UnitDisassem and UnitToEnchantItem below share the same single list field, and both
        /// lists start null.
        /// </summary>
        public List<string> unitGuids;
    }
    [System.Serializable]
    public class UnitToEnchantItem : FuncParam {
        public List<string> unitGuids;
    }
    [System.Serializable]
    public class UnitResetUnit : FuncParam {
        public string unitGuid;
        public int    costNo;
    }
    /// <summary>
    /// The Create, Replace and Revert hashtag classes share unitGuid and tagNo but no base class.
    /// </summary>
    [System.Serializable]
    public class UnitCreateHashtag : FuncParam {
        public string unitGuid;
        public int    tagNo;
    }
    [System.Serializable]
    public class UnitReplaceHashtag : FuncParam {
        public string unitGuid;
        public int    tagNo;
    }
    [System.Serializable]
    public class UnitRevertHashtag : FuncParam {
        public string unitGuid;
        public int    tagNo;
    }
    [System.Serializable]
    public class UnitLevelUp : FuncParam {
        public string unitGuid;
        public int    oldLv;
        public int    newLv;
        /// <summary>
        /// The four cliReq values are longs sent with the level pair, and this class computes none
        /// of them from oldLv and newLv.
        /// </summary>
        public long   cliReqCrystal;
        public long   cliReqEssence;
        public long   cliReqGold;
        public long   cliReqHolyBranch;
    }
    [System.Serializable]
    public class UnitUpperPassiveSkillLevelUp : FuncParam {
        public string unitGuid;
        public int nextLevel;
    }
    [System.Serializable]
    public class UnitAscendV2 : FuncParam {
        /// <summary>
        /// Each AscendInfo pairs one baseUnitGuid with its own list of matUnitGuids, so infos can
        /// carry several such groups in one object.
        /// </summary>
        [System.Serializable]
        public class AscendInfo {
            public string       baseUnitGuid;
            public List<string> matUnitGuids;
        }
        public List<AscendInfo> infos;
    }
    [System.Serializable]
    public class UnitConvert : FuncParam {
        public string unitGuid;
        /// <summary>
        /// faction is a free string, not an enum.
        /// </summary>
        public string faction;
    }
    [System.Serializable]
    public class SnapshotSaveUnitSnap : FuncParam {
        /// <summary>
        /// Save takes both ssname and unitGuid, while Load and Delete below take ssname alone.
        /// </summary>
        public string ssname;
        public string unitGuid;
    }
    [System.Serializable]
    public class SnapshotListUnitSnap : FuncParam {
    }
    [System.Serializable]
    public class SnapshotLoadUnitSnap : FuncParam {
        public string ssname;
    }
    [System.Serializable]
    public class SnapshotDeleteUnitSnap : FuncParam {
        public string ssname;
    }
    [System.Serializable]
    public class PlayerTestSetNickname : FuncParam {
        /// <summary>
        /// PlayerTestSetNickname and PlayerSetNickname below have identical fields and differ only
        /// by type.
        /// </summary>
        public string nickname;
    }
    [System.Serializable]
    public class PlayerSetNickname : FuncParam {
        public string nickname;
    }


}
