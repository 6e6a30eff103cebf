/*
 * Declares the data shapes exchanged with the game server: result classes for individual requests,
 * most deriving from FuncResBase or FuncResWithAddValuRes, and serializable player-state records
 * such as Hero, Unit, Gear, Shop and Vault. Almost every type is a [Serializable] class of public
 * fields with no behaviour. Fields are filled by serialization rather than by constructors. The
 * logic sits in AddValuBase and in a few small predicates: Account.State.IsStateOK,
 * Shop.Subscr.IsDayInActiveRange, Shop.CRM.IsValid and Unit.IsValid. AddValuBase works out the
 * valuable that was actually granted and reports whether a grant went to mail. Several result
 * types carry the same fields as a stored record, for example ShopGachaOpenRegionMenu and
 * Gacha.Region.
 */
namespace FF.Res
{
    using System;
    using System.Collections.Generic;
    using FF.Types.Valu;
    using UnityEngine;
    
    // ADD VALUABLE RESULT BASE
    // REQUESTER: General
    
    public class AddValuBase
    {
        /// <summary>
        /// The valuable as it was requested. FinalValuObj falls back to it, and ToString and the
        /// Category overload of IsMailSent read it without a null check, so those members throw
        /// when it is null.
        /// </summary>
        public ValuObj valuObj;
        /// <summary>
        /// Details of how the grant was applied. It may be null, and every member here that reads
        /// it checks for null first.
        /// </summary>
        public AddedRes addedRes;
        /// <summary>
        /// Carried alongside the result. Nothing in this class reads it.
        /// </summary>
        public WIChange.LogData logData;
        
        
        // data
        public ValuObj FinalValuObj {
            // Resolves the valuable that was really granted. A present and valid replacedValuObj
            // wins; otherwise the original valuObj is returned. Example: addedRes is null, so
            // valuObj is returned. Another: replacedValuObj is set but its IsValid is false, so
            // valuObj is still returned.
            get {
                // The ?. sends a null addedRes into this branch instead of throwing. The
                // short-circuit || means IsValid is only read on a non-null replacedValuObj.
                if (addedRes?.replacedValuObj == null || !addedRes.replacedValuObj.IsValid) {
                    return valuObj;
                }
                else {
                    return addedRes.replacedValuObj;
                }
            }
        }
        
        // func
        public bool IsMailSent(Category category) {
            // Compares the category of the original valuObj, not FinalValuObj, so a replaced grant
            // is still matched by what was requested. The category test runs first, so a null
            // valuObj throws even when addedRes is null.
            return valuObj.Category == category && addedRes != null && addedRes.mailSent;
        }
        
        public bool IsMailSent(string type) {
            // mailSent is tested before mail is touched, because the mail details are documented
            // as meaningful only when mailSent is true. The type comparison is an ordinal,
            // case-sensitive string ==, meant for Mail.TypeSlotFull or Mail.TypeVipReward.
            return addedRes != null && addedRes.mailSent &&
                addedRes.mail.type == type;
        }

        public bool IsMailSent(Category category, string type) {
            // True only when both the category test and the mail-type test pass. Example: category
            // matches, mailSent is true and type is "vipReward", but "slotFull" is asked for, so
            // the result is false.
            return IsMailSent(category) && IsMailSent(type);
        }

        /// <summary>
        /// Builds a debug label that adds the created object's guid to the valuable's own text. A
        /// relic guid takes precedence over a unit guid. Example: relicGuid "abc" and unitGuid "u1"
        /// give the valuObj text followed by "(RELIC_abc)", and the unit guid is ignored.
        /// </summary>
        public override string ToString() {
            if (addedRes != null) {
                if (!string.IsNullOrEmpty(addedRes.relicGuid)) {
                    return string.Format("{0}(RELIC_{1})", valuObj, addedRes.relicGuid);
                }
                else if (!string.IsNullOrEmpty(addedRes.unitGuid)) {
                    return string.Format("{0}(UNIT_{1})", valuObj, addedRes.unitGuid);
                }
            }
            // Reached when addedRes is null or both guids are null or empty. It throws if valuObj
            // is null.
            return valuObj.ToString();
        }

        // type
        [Serializable] public class AddedRes
        {
            /// <summary>
            /// Guid of the relic or unit created by the grant, if any. ToString reads relicGuid
            /// first, so when both are set, only the relic guid appears in the label.
            /// </summary>
            public string relicGuid;
            public string unitGuid;
            
            /// <summary>
            /// if inventory full, resource will be sent by mail
            /// *Do not use this, this is only for internal serializing.
            /// check isMailSent instead.
            /// </summary>
            [UnityEngine.SerializeField]
            internal bool mailSent;
            /// <summary>
            ///  Available only when <see cref="mailSent">mailSent</see> is true.
            ///  type can be 'slotFull', 'vipReward' for migrate the value obj.
            /// </summary>
            public Mail mail;
            
            // NOTE: replacedValuObj replaces valuObj.
            public ValuObj replacedValuObj;

            /// <summary>
            /// Explains why a grant was delivered by mail. Its type is compared by
            /// IsMailSent(string).
            /// </summary>
            [Serializable] public class Mail
            {
                /// <summary>
                /// These strings must match the serialized type values exactly, because the
                /// comparison is a case-sensitive ==.
                /// </summary>
                public const string TypeSlotFull = "slotFull";
                public const string TypeVipReward = "vipReward";
                public string type;
            }
        }
        
    }
    
    /// <summary>
    /// A single grant result. It can also hold the individual results of a gacha draw.
    /// </summary>
    [Serializable] public class AddValuResult: AddValuBase
    {
        /// <summary>
        /// Each entry is a full AddValuBase with its own valuObj and addedRes, so FinalValuObj and
        /// the IsMailSent checks apply entry by entry.
        /// </summary>
        public List<AddValuResultByGacha> addedValusByGacha;

        /// <summary>*WARNING: Not intended for addedValusByGacha result</summary>
        public bool FromGacha {
            get {
                // True when this result carries no usable valuable of its own: valuObj is null or
                // not valid. The null test comes first, so IsValid is never called on null.
                // Example: valuObj null gives true without touching IsValid.
                return this.valuObj == null || !this.valuObj.IsValid;
            }
        }
    }
    
    /// <summary>
    /// Same members as AddValuBase, declared as its own serializable type so it can serve as the
    /// element type of addedValusByGacha.
    /// </summary>
    [Serializable] public class AddValuResultByGacha: AddValuBase
    {
        // nothing changed
    }
    
    // ------------------------------------------------------------------------


    // SHOP GACHA V4
    // REQUESTER: GS_RequestGacha
    
    [Serializable] public class ShopGachaV4: FuncResBase
    {
        /// <summary>
        /// Grant results of the purchase. Each entry may carry per-draw results in
        /// addedValusByGacha, which its FromGacha note says its own check does not cover.
        /// </summary>
        public List<AddValuResult> addValuResults;
        public GameEnums.MarketBoxType marketBoxType;
    }


    // SHOP GACHA OPEN REGION MENU
    // REQUESTER: RegionMenuTab.BtnClick.ChangeMenu, GachaStarter.Init, (GS_RequestGacha)
    
    [Serializable] public class ShopGachaOpenRegionMenu: FuncResBase
    {
        /// <summary>
        /// The same three fields as Gacha.Region (openID, menuIDs, lastSelMenuID), here named
        /// regionOpenID.
        /// </summary>
        public string regionOpenID;
        public List<string> menuIDs;
        public string lastSelMenuID;
    }
    
    
    // GACHA SET PICKUP UNIT ID
    // REQUESTER: GachaStarter.Init, PickupPopCtrl.BtnClick, (GS_RequestGacha)
    
    [Serializable] public class GachaSetPickupUnitID: FuncResBase
    {
        // nothing changed
    }


    // INVENTORY PUT ON GEAR V2
    
    [Serializable] public class GearPutOnGearV2: FuncResBase
    {
        /// <summary>
        /// The gear record after it was put on.
        /// </summary>
        public Gear gearUpdated;
        /// <summary>
        /// Guid of the other gear involved when the put-on is a switch.
        /// </summary>
        public string newGearGuid; // for switch
    }
    
    
    // INVENTORY UPGRADE GEAR V2
    
    [Serializable] public class GearUpgradeGearV2: FuncResWithAddValuRes
    {
        /// <summary>
        /// New values for the fields of the same names on Gear (upgrade and point) after the
        /// upgrade.
        /// </summary>
        public int newUpgrade;
        public int newPoint;
    }

    
    // INVENTORY PUT ON AUTO V2
    
    [Serializable] public class GearPutOnAutoV2: FuncResBase
    {
        /// <summary>
        /// List forms of the single-gear put-on fields, for a put-on that can touch several gears
        /// at once.
        /// </summary>
        public List<Gear> gearUpdates;
        public List<string> newGearGuids; // for switch
    }
    
    
    // INVENTORY SWITCH GEAR
    // REQUESTER: GearTab
    
    [Serializable] public class GearSwitchGear: FuncResBase
    {
        // Nothing added
    }
    
    
    // ------------------------------------------------------------------------
    
    
    // UNIT MAP (SERIALIZABLE)
    
    [Serializable] public class UnitMap
    {
        /// <summary>
        /// One unit-map entry, keyed by id. Hero.unitMap and both unit-map results use this shape.
        /// </summary>
        public string id;
        public bool receive;
        public bool active;
    }
    
    [Serializable] public class UnitMapData
    {
        public string unitId;
        /// <summary>
        /// Pairs a unit id with its UnitMap entry. The field name uniMap must stay as written to
        /// match the serialized data.
        /// </summary>
        public UnitMap uniMap;
    }
    

    // PLAYERRECEIVEUNITDIAMOND (V3)
    
    [Serializable] public class PlayerReceiveUnitDiamond: FuncResWithAddValuRes
    {
        /// <summary>
        /// Unit-map entries changed by the diamond claim. The granted valuables come from the
        /// FuncResWithAddValuRes base.
        /// </summary>
        public List<UnitMap> newUnitMap;
    }
    
    
    // PLAYERGETUNITMAP (V3)
    
    [Serializable] public class PlayerGetUnitMap: FuncResWithAddValuRes
    {
        /// <summary>
        /// The player's unit-map entries as returned by the server.
        /// </summary>
        public List<UnitMap> unitMap;
    }
    
    
    // ------------------------------------------------------------------------
    
    /////////////////// INVASION - TIME DUNGEON INCIDENT //////////////////////
    
    // TDINCIDENT START BATTLE
    // REQUESTER: StatusMigrator
    
    [Serializable] public class TDIncidentStartBattle: FuncResBase
    {
        /// <summary>
        /// Room the battle runs in, matched by roomID in the finish and add-count results.
        /// </summary>
        public string roomID;
        // NOTE - saved info
        public BattleSpawn btlSpawn;
        /// <summary>
        /// Stored with btlSpawn as part of the saved battle info.
        /// </summary>
        public int seed;
    }
    
    
    // TDINCIDENT FINISH BATTLE
    // REQUESTER: ResultTab.BtnClick.RequestFinish
    
    [Serializable] public class TDIncidentFinishBattle: FuncResWithAddValuRes
    {
        /// <summary>
        /// Identifies the content opening (openID) and room that the finish refers to.
        /// </summary>
        public string openID;
        public string roomID;
        /// <summary>
        /// Remaining count reported after the finish. TDIncidentAutoFinish returns the same field.
        /// </summary>
        public int countLeft;
        public bool victory;
        /// <summary>
        /// Record value returned with the outcome of the finish.
        /// </summary>
        public int newRecord;
    }
    
    // TDINCIDENT AUTO FINISH
    // REQUESTER: StartResultStarter
    [Serializable] public class TDIncidentAutoFinish: FuncResWithAddValuRes
    {
        /// <summary>
        /// Same identifiers and count as the manual finish, with no victory flag or record.
        /// </summary>
        public string openID;
        public string roomID;
        public int countLeft;
    }
    
    // TDINCIDENT ADD COUNT
    // REQUESTER: StatusMigrator.Refresh, TimePassChecker.UpdRods.ChkMidEvent
    
    [Serializable] public class TDIncidentAddCount: FuncResBase
    {
        /// <summary>
        /// Amount added to the room's count, for the room and opening named by roomID and openID.
        /// </summary>
        public string roomID;
        public string openID;
        public int addCount;
    }


    // ------------------------------------------------------------------------

    /////////////////// INVASION - ABYSS DUNGEON ///////////////////
    
    // INFIDGN START BATTLE
    
    [Serializable] public class InfiDgnStartBattle: FuncResBase
    {
        /// <summary>
        /// Abyss number and level the battle starts at.
        /// </summary>
        public int abyssNo;
        public int level;
        public string roomID;
        // NOTE - saved info
        public BattleSpawn btlSpawn;
        /// <summary>
        /// Saved with btlSpawn, the same pair as in the time-dungeon start.
        /// </summary>
        public int seed;
    }
    
    
    // INFIDGN FINISH BATTLE
    
    [Serializable] public class InfiDgnFinishBattle: FuncResBase
    {
        /// <summary>
        /// Abyss the finished battle belongs to.
        /// </summary>
        public int abyssNo;
        public bool victory;
        /// <summary>
        /// Level values reported after the battle.
        /// </summary>
        public int newLastLevel;
        /// <summary>
        /// Grant results are held here directly, since the class derives from FuncResBase rather
        /// than FuncResWithAddValuRes.
        /// </summary>
        public List<AddValuResult> addValuResults;
        public int roomLevel;
    }
    
    
    
    // INFIDGN SELECT BUFF
    
    [Serializable] public class InfiDgnSelectBuff: FuncResBase
    {
        /// <summary>
        /// Abyss the buff choice applies to.
        /// </summary>
        public int abyssNo;
        /// <summary>
        /// The chosen buff, named by buffSpe.
        /// </summary>
        public string buffSpe;
        /// <summary>
        /// Buff level that follows the selection.
        /// </summary>
        public int nextBuffLv;
        /// <summary>
        /// Buff list after the selection, of the same element type as the reset and goto-next
        /// results.
        /// </summary>
        public List<RoomMgr.InfiDgn.Buff> buffs;
    }
    
    
    // INFIDGN RESET BUFF
    
    [Serializable] public class InfiDgnResetBuff: FuncResBase
    {
        public int abyssNo;
        /// <summary>
        /// Buff list after the reset.
        /// </summary>
        public List<RoomMgr.InfiDgn.Buff> buffs;
    }
    
    
    // INFIDGN GOTO NEXT
    
    [Serializable] public class InfiDgnGotoNext: FuncResBase
    {
        /// <summary>
        /// Abyss number and level the player moves to.
        /// </summary>
        public int nextAbyssNo;
        public int level;
        /// <summary>
        /// Buff list for the next abyss.
        /// </summary>
        public List<RoomMgr.InfiDgn.Buff> buffs;
    }
    
    
    //////////////////////////////////////////////////////////////////////////
    
    
    // ACCOUNT CREATE
    
    [Serializable] public class AccountCreate: FuncResBase
    {
        /// <summary>
        /// Data of the newly created account.
        /// </summary>
        public AccountCreated account;
        
        
        /// <summary>
        /// Base of AccountAccess.Account, so every field here is also present on an accessed
        /// account.
        /// </summary>
        [Serializable] public class AccountCreated
        {
            public string guid;
            /// <summary>
            /// The pass key returned with the account guid.
            /// </summary>
            public string passKey;
            public string lastServerID;
            /// <summary>
            /// Country code of the account, as a plain string.
            /// </summary>
            public string countryCode; // KR, JP, IN, TW, ETC. 
        }
    }
    
    
    // ACCOUNT ACCESS
    // REQUESTER: AccountStarter
    
    [Serializable] public class AccountPlayer
    {
        /// <summary>
        /// One player entry of an account. These entries make up Account.players.
        /// </summary>
        public string guid;
        public string gaUID;
        public string accKey;
        /// <summary>
        /// Server that the player entry lives on.
        /// </summary>
        public string serverID;
    }

    [Serializable] public class AccountAccess: FuncResBase
    {
        /// <summary>
        /// The accessed account, including its state, linked logins, agreements and players.
        /// </summary>
        public Account account;
        
        /// <summary>
        /// Server mode the client is told to switch to.
        /// </summary>
        public string serverModeToSwitch; // server mode to switch
        /// <summary>
        /// Set when the account's deletion has completed.
        /// </summary>
        public bool accountDeleteFinished; // deletion of account is done
        
        
        /// <summary>
        /// Inherits guid, passKey, lastServerID and countryCode from AccountCreated.
        /// </summary>
        [Serializable] public class Account: AccountCreate.AccountCreated
        {
            public string accountID;
            /// <summary>
            /// Block and stop status of the account. Its IsStateOK decides whether the account
            /// counts as usable.
            /// </summary>
            public State state;
            /// <summary>
            /// Linked-login data held as a string; the comment notes it is serialized JSON.
            /// </summary>
            public string connFB; // serialized json
            public string connGG;
            public string connGC;
            public string connAP;
            /// <summary>
            /// Agreement flags, of the same type that AccountSetAgree returns.
            /// </summary>
            public Agrees agrees;
            /// <summary>
            /// One entry per server player on the account.
            /// </summary>
            public List<AccountPlayer> players;
            
            
            /// <summary>
            /// Account status. stateCode holds one of the constants below, or nothing.
            /// </summary>
            [Serializable] public class State
            {
                // const //
                public const string OK = "OK"; // legacy
                /// <summary>
                /// Status codes compared against stateCode. Any of these fails IsStateOK.
                /// </summary>
                public const string BLOCK_TEMP = "BLOCK_TEMP";
                public const string BLOCK_FOREVER = "BLOCK_FOREVER";
                public const string USER_STOPPED = "USER_STOPPED";
                
                // data //
                public string stateCode;
                /// <summary>
                /// Reason given when the account is blocked.
                /// </summary>
                public string blockReason;
                public string stopNickname;
                /// <summary>
                /// Stop and delete times, held as double like the other timestamps in these
                /// records.
                /// </summary>
                public double stopTime;
                public double deleteTime;
                
                // attr //
                public bool IsStateOK {
                    // A null or empty code counts as OK, as does exactly "OK". Any other value
                    // fails, including lowercase "ok". Example: "BLOCK_TEMP" gives false, and ""
                    // gives true.
                    get { return string.IsNullOrEmpty(stateCode) || stateCode == OK; }
                }
            }
            
            /// <summary>
            /// Unlike the other nested types here, this one derives from
            /// FENVOLIA.Backend.FuncParam.
            /// </summary>
            [Serializable] public class Agrees: FENVOLIA.Backend.FuncParam
            {
                /// <summary>
                /// One flag per agreement: service, policy, push, and pushnight.
                /// </summary>
                public bool service;
                public bool policy;
                public bool push;
                public bool pushnight;
            }
        }
    }
    
    
    // ACCOUNT SEND GDPR AUTH EMAIL
    // REQUESTER: AccountStarter, SettingTab
    
    [Serializable] public class AccountSendGdprAuthEmail: FuncResBase
    {
        /// <summary>
        /// Key returned when the GDPR authentication email is sent.
        /// </summary>
        public string authKey;
    }
    
    
    // ACCOUNT CHECK GDPR AUTH EMAIL
    // REQUESTER: AccountStarter
    
    [Serializable] public class AccountCheckGdprAuthEmail: FuncResBase
    {
        // Nothing, just check the "result" (TRUE: approved, FALSE: not approved).
    }
    
    
    /////////////////////////////////////////////////////////////////////////
    
    
    // PLAYER CREATE
    // REQUESTER: AccountStarter.Refresh > (111)
    
    [Serializable] public class UserInfo
    {
        /// <summary>
        /// The player's nickname and how many times it has been changed.
        /// </summary>
        public string nickname;
        public int nickChangeCount;

        public int arenaBattleCount;
        public string greeting;
        public string portrait;
        public string gameUserID;

        /// <summary>
        /// Settings held as key/value lists rather than dictionaries. Nothing here keeps keys
        /// unique, so readers must pick which entry to use when a key repeats.
        /// </summary>
        public List<ConfigBool> arrConfigBool;
        public List<ConfigInt> arrConfigInt;
        public List<ConfigString> arrConfigString;
        public List<ConfigForDay> arrConfigForDay;

        /// <summary>
        /// A slip in seconds, held as double like the other time values.
        /// </summary>
        public double timeSecSlipped;
        
        /// <summary>
        /// Key/value setting with a bool value.
        /// </summary>
        [Serializable] public class ConfigBool
        {
            public string key;
            public bool value;
        }
        
        /// <summary>
        /// Key/value setting with an int value.
        /// </summary>
        [Serializable] public class ConfigInt
        {
            public string key;
            public int value;
        }

        /// <summary>
        /// Key/value setting with a string value.
        /// </summary>
        [Serializable] public class ConfigString
        {
            public string key;
            public string value;
        }

        /// <summary>
        /// Same shape as ConfigInt, but kept in its own list, arrConfigForDay.
        /// </summary>
        [Serializable] public class ConfigForDay
        {
            public string key;
            public int value;
        }
    }
    
    [Serializable] public class JoinMeta
    {
        /// <summary>
        /// Identifiers of the joined player, the guid and accKey pair also found on AccountPlayer.
        /// </summary>
        public string guid;
        public string accKey;
    }
    
    [Serializable] public class JoinRes
    {
        /// <summary>
        /// The join result: player identifiers plus the user profile.
        /// </summary>
        public JoinMeta meta;        
        public UserInfo user;
    }
    
    [Serializable] public class PlayerCreate: FuncResBase
    {
        /// <summary>
        /// Join data for the new player, together with the updated account.
        /// </summary>
        public JoinRes joinRes;
        public AccountAccess.Account account;
        
        /// <summary>
        /// Server that the new player was created on.
        /// </summary>
        public string newServerID;
    }


    // ACCOUNT STOP ACCOUNT
    // REQUESTER: SettingTab
    
    [Serializable] public class AccountStopAccount: FuncResBase
    {
        // Nothing additional.
    }


    // ACCOUNT SET AGREE
    
    [Serializable] public class AccountSetAgree: FuncResBase
    {
        /// <summary>
        /// Agreement flags as stored after the update.
        /// </summary>
        public AccountAccess.Account.Agrees newAgrees;
    }


    // LOGIN META
    
    [Serializable] public class LoginMeta
    {
        /// <summary>
        /// Session identity: account, server, player guid and the access and session keys.
        /// </summary>
        public string accountID;
        public string serverID;
        public string guid;
        public string accKey;
        public string sesKey;
        
        /// <summary>
        /// A sequence number kept with the session.
        /// </summary>
        public int seqNo;
        public double lastActionDate;
        /// <summary>
        /// Times held as double.
        /// </summary>
        public double createDateStamp;
    }
    
    
    // HERO
    
    [Serializable] public class Hero
    {
        /// <summary>
        /// Root of the player's saved progress. Most sections are nested classes or lists of
        /// key/count records.
        /// </summary>
        public double gameBeginTime;
        public List<UnitMap> unitMap;
        public Growth growth;
        public Buff buff;
        public Record record;
        
        /// <summary>
        /// The comment marks this field obsolete. bigGold beside it holds the amount as a string.
        /// </summary>
        public int gold; // OBSOLETED
        
        /// <summary>
        /// Gold held as text, so readers must parse it themselves.
        /// </summary>
        public string bigGold;
        
        /// <summary>
        /// Slot expansion amounts per slot limit id.
        /// </summary>
        public List<SlotExpand> arrSlotExpand;
        /// <summary>
        /// Per-key counters. Play counts are long and High counts are int.
        /// </summary>
        public List<Play> arrPlay;
        public List<High> arrHigh;
        public Village village;
        public OTR otr;
        public Tuto tuto;
        public Stats stats;
        public Achieve achieve;
        public List<StoryBook> arrStoryBook;
        /// <summary>
        /// Per-key flags and integers, as key/value pairs.
        /// </summary>
        public List<StateBool> arrStateBool;
        public List<StateInt> arrStateInt;
        public Shop shop;
        
        [Serializable] public class Growth
        {
            /// <summary>
            /// Hero level and experience. expStacked is kept beside exp.
            /// </summary>
            public int level;
            public int exp;
            public int expStacked;
        }
        
        [Serializable] public class Buff
        {
            /// <summary>
            /// Marked Obsolete. speedMode is the field that sits beside it.
            /// </summary>
            public Speed2x speed2x;
            public int speedMode;
            
            [Obsolete][Serializable] public class Speed2x
            {
                public bool on;
            }
        }
        
        [Serializable] public class Record
        {
            /// <summary>
            /// Connection time and number of connection days.
            /// </summary>
            public double connTime;
            public int connDayCount;
            /// <summary>
            /// Highest arena tier (a string) and highest arena rank (an int).
            /// </summary>
            public string highestArenaTier;
            public int highestArenaRank;
        }
        
        [Serializable] public class SlotExpand
        {
            /// <summary>
            /// Expansion amount for one slot limit id.
            /// </summary>
            public string slotLimitID;
            public int expand;
        }
        
        [Serializable] public class Play
        {
            public string key;
            /// <summary>
            /// A long counter, wider than the int counter of High.
            /// </summary>
            public long count;
        }
        
        [Serializable] public class High
        {
            public string key;
            /// <summary>
            /// An int counter per key.
            /// </summary>
            public int count;
        }
        
        // RECEIVED ACHIEVEMENT STEP REWARD
        
        [Serializable] public class Achieve
        {
            /// <summary>
            /// One entry per achievement group.
            /// </summary>
            public List<Complete> arrComplete;
            
            [Serializable] public class Complete // per a group
            {
                public string groupID;
                /// <summary>
                /// Number of the last step reward received in the group.
                /// </summary>
                public int lastRewardNo;
            }
        }

        [Serializable] public class StoryBook
        {
            /// <summary>
            /// Unlock state of a story book, with its start value.
            /// </summary>
            public string storyBookID;
            public bool unlocked;
            public int startVal;
        }
        
        [Serializable] public class Village
        {
            /// <summary>
            /// Ids of village entries that are open.
            /// </summary>
            public List<string> opens;
        }

        [Serializable] public class OTR // One-time-Reward
        {
            /// <summary>
            /// Ids of one-time rewards already taken.
            /// </summary>
            public List<string> taken;
        }
        
        [Serializable] public class Tuto
        {
            /// <summary>
            /// Story ids whose tutorial is done.
            /// </summary>
            public List<string> done; // storyIDs that have been done
        }
        
        [Serializable] public class Stats
        {
            /// <summary>
            /// Statistics lists. Each entry pairs a string key (an id, grade, faction or level)
            /// with a nested Values class of counters. Every Values class is declared separately
            /// with its own field set.
            /// </summary>
            public List<ItemCat> arrItemCat;
            public List<Region> arrRegion;
            public List<Grade> arrGrade;
            public List<Specialty> arrSpecialty;
            public List<Faction> arrFaction;
            public List<Unit> arrUnit;
            public List<UnitLv> arrUnitLv;
            public List<Family> arrFamily;
            public List<FamGr> arrFamGr;
            public List<FamGrFac> arrFamGrFac;
            public List<Relic> arrRelic;
            public List<RegionFam> arrRegionFam;
            public List<RegionGr> arrRegionGr;
            public List<FacFam> arrFacFam;
            public List<GradeSet> arrGradeSet;
            public List<FamSet> arrFamSet;
            
            [Serializable] public class ItemCat
            {
                /// <summary>
                /// Counts how many items of a category were obtained.
                /// </summary>
                public string category;
                public Values values;
                
                [Serializable] public class Values
                {
                    public int get;
                }
            }
            
            [Serializable] public class Region
            {
                /// <summary>
                /// Region counters: units and relics obtained, and two level-up counts.
                /// </summary>
                public string regionID;
                public Values values;
                
                [Serializable] public class Values
                {
                    public int unitget;
                    public int relicget;
                    public int embreglvup;
                    public int embsklvup;
                }
            }
            
            [Serializable] public class Grade
            {
                /// <summary>
                /// Counters per grade name.
                /// </summary>
                public string gradeName;
                public Values values;

                [Serializable] public class Values
                {
                    public int unitget;
                    public int gearget;
                    public int relicget;
                    public int ascend;
                }
            }
            
            [Serializable] public class Specialty
            {
                /// <summary>
                /// Units obtained per specialty.
                /// </summary>
                public string specialty;
                public Values values;
                
                [Serializable] public class Values
                {
                    public int unitget;
                }
            }
            
            [Serializable] public class Faction
            {
                /// <summary>
                /// Per-faction counter tr5get.
                /// </summary>
                public string faction;
                public Values values;
                
                [Serializable] public class Values
                {
                    public int tr5get;
                }
            }
            
            [Serializable] public class Unit
            {
                /// <summary>
                /// Per-unit count of obtains, and whether the unit was obtained for the first time.
                /// </summary>
                public string unitID;
                public Values values;
                
                [Serializable] public class Values
                {
                    public int get;
                    public bool firstGot;
                }
            }
            
            [Serializable] public class UnitLv
            {
                /// <summary>
                /// The level key is a string, not an int; reach counts how often that level was
                /// reached.
                /// </summary>
                public string level;
                public Values values;
                
                [Serializable] public class Values
                {
                    public int reach;
                }
            }
            
            [Serializable] public class Family
            {
                /// <summary>
                /// Per-family counts of obtains, field clears and stage clears.
                /// </summary>
                public string familyID;
                public Values values;
                
                [Serializable] public class Values
                {
                    public int get;
                    public int fieldclear;
                    public int stageclear;
                }
            }
            
            [Serializable] public class FamGr
            {
                /// <summary>
                /// Counter keyed by the famgr string.
                /// </summary>
                public string famgr;
                public Values values;
                
                [Serializable] public class Values
                {
                    public int get;
                }
            }
            
            [Serializable] public class FamGrFac
            {
                /// <summary>
                /// Counter keyed by the famgrfac string.
                /// </summary>
                public string famgrfac;
                public Values values;
                
                [Serializable] public class Values
                {
                    public int get;
                }
            }
            
            [Serializable] public class Relic
            {
                /// <summary>
                /// Obtain count per relic id.
                /// </summary>
                public string relicID;
                public Values values;
                
                [Serializable] public class Values
                {
                    public int get;
                }
            }
            
            [Serializable] public class RegionFam
            {
                /// <summary>
                /// Per-region openfam counter.
                /// </summary>
                public string regionID;
                public Values values;
                
                [Serializable] public class Values
                {
                    public int openfam;
                }
            }
            
            [Serializable] public class RegionGr
            {
                /// <summary>
                /// Per-regiongr count of makerelicset.
                /// </summary>
                public string regiongr;
                public Values values;
                
                [Serializable] public class Values
                {
                    public int makerelicset;
                }
            }
            
            [Serializable] public class FacFam
            {
                /// <summary>
                /// Per-faction tr5fam counter.
                /// </summary>
                public string faction;
                public Values values;
                
                [Serializable] public class Values
                {
                    public int tr5fam;
                }
            }
            
            [Serializable] public class GradeSet
            {
                /// <summary>
                /// Per-grade openfam and openfam_ge counters.
                /// </summary>
                public string gradeName;
                public Values values;
                
                [Serializable] public class Values
                {
                    public int openfam;
                    public int openfam_ge;
                }
            }
            
            [Serializable] public class FamSet
            {
                /// <summary>
                /// Per-family highlv value.
                /// </summary>
                public string familyID;
                public Values values;
                
                [Serializable] public class Values
                {
                    public int highlv;
                }
            }
        }
        
        [Serializable] public class Shop
        {
            /// <summary>
            /// VIP point and level kept together.
            /// </summary>
            public int vipPoint;
            public int vipLevel;

            public int inAppCount;
            public int inAppMailCount;
            /// <summary>
            /// An in-app purchase total held as an int number of cents, beside the purchase and
            /// mail counts.
            /// </summary>
            public int inAppCent;
            
            /// <summary>
            /// Unlocked and taken lists held as ints, kept in pairs for the spe worlds and the
            /// abyss worlds.
            /// </summary>
            public List<int> speWorldUnlock;
            public List<int> speWorldTaken;
            public List<int> abyssWorldUnlock;
            public List<int> abyssWorldTaken;
        }
        
        [Serializable] public class StateBool
        {
            /// <summary>
            /// Key/value flag on the hero state.
            /// </summary>
            public string key;
            public bool value;
        }
        
        [Serializable] public class StateInt
        {
            /// <summary>
            /// Key/value integer on the hero state.
            /// </summary>
            public string key;
            public int value;
        }
    }
    
    
    // SOCIAL
    
    [Serializable] public class Social
    {
        /// <summary>
        /// Received-point values, held by day and amount.
        /// </summary>
        public FrPoint frPoint;
        
        [Serializable] public class FrPoint
        {
            /// <summary>
            /// The day and amount of the last receipt.
            /// </summary>
            public int rcvDay;
            public int rcvAmt;
        }
    }
    
    
    // LEARN GUIDE
    
    [Serializable] public class LearnGuide
    {
        /// <summary>
        /// One entry per guide.
        /// </summary>
        public List<Guide> guides;
        
        [Serializable] public class Guide
        {
            public string id;
            public bool finished;
            /// <summary>
            /// Steps finished so far, alongside the guide's finished flag.
            /// </summary>
            public List<string> stepsDone;
        }
    }


    // CONT OPEN
    
    [Serializable] public class ContOpen
    {
        /// <summary>
        /// Content openings, with play counts, quest points and pass requirements.
        /// </summary>
        public List<COInst> arrInsts;
        public List<QuestPoint> questPoints;
        public List<ShopPassReq> shopPassReqs;
        
        [Serializable] public class COInst
        {
            /// <summary>
            /// Play count and extra key/value integers for one opening.
            /// </summary>
            public string openID;
            public int playCount;
            public List<InstVal> instVals;

            [Serializable] public class InstVal
            {
                /// <summary>
                /// A key/value integer attached to an opening.
                /// </summary>
                public string key;
                public int val;
            }
        }
        
        [Serializable] public class QuestPoint
        {
            /// <summary>
            /// Quest points per tab and opening, with the received values and a maximum reward
            /// point.
            /// </summary>
            public string tab;
            public string openID;
            public int point;
            public List<int> pointRcvds;
            public int maxRewPt;
        }
        
        [Serializable] public class ShopPassReq
        {
            /// <summary>
            /// Mission value for one pass index in an opening.
            /// </summary>
            public int passIndex;
            public string openID;
            public int misVal;
        }
    }
    

    // EVENT MGR
    
    [Serializable] public class EventMgr
    {
        /// <summary>
        /// Each list holds one entry per event, keyed by eventID with its start day time.
        /// </summary>
        public List<EventBoard> eventBoards;
        public List<DailyEvent> dailyEvents;
        public List<LoginEvent> loginEvents;
        public List<IAREvent> iarEvents;
        public List<ConnTimeEvent> connTimeEvents;
        
        [Serializable] public class EventBoard
        {
            public string eventID;
            public double startDayTime;
            
            /// <summary>
            /// Set once the board reward is taken.
            /// </summary>
            public bool boardRewDone;
        }
        
        [Serializable] public class DailyEvent
        {
            public string eventID;
            public double startDayTime;
            /// <summary>
            /// Done ids, points and received values of the daily event.
            /// </summary>
            public List<string> deaIDsDone;
            public int point;
            public List<int> pointRcvds;
        }
        
        [Serializable] public class LoginEvent
        {
            public string eventID;
            public double startDayTime;
            
            /// <summary>
            /// Login day time, login day count and received days.
            /// </summary>
            public double loginDayTime;
            public int dayLogin;
            public List<int> daysRcvd;
        }
        
        [Serializable] public class IAREvent
        {
            public string eventID;
            public double startDayTime;
            
            /// <summary>
            /// Set once the reward is taken.
            /// </summary>
            public bool rewardDone;
        }
        
        [Serializable] public class ConnTimeEvent
        {
            public string eventID;
            public double startDayTime;
            
            /// <summary>
            /// Connection day, level and begin time, plus the received minute values.
            /// </summary>
            public int connDay;
            public int connLevel;
            public double connTimeBegin;
            public List<int> minsRcvd;
        }
    }
    
    
    // SHOP
    
    [Serializable] public class Shop
    {
        /// <summary>
        /// Shop state: display steps, product buy counts, subscriptions, passes and CRM offers.
        /// </summary>
        public List<Display> displays;
        public List<ShopPrd> shopPrds;
        public List<Subscr> subscrs;
        public List<Pass> passes;
        public List<CRM> crms;
        
        [Serializable] public class Display
        {
            public string id;
            public string openID;
            /// <summary>
            /// Step index and loop count per display.
            /// </summary>
            public int stepIdx;
            public int loopCount;
        }
        
        [Serializable] public class ShopPrd
        {
            public string id;
            /// <summary>
            /// How many times the product has been bought.
            /// </summary>
            public int buyCount;
        }

        [Serializable] public class Subscr
        {
            public string id;
            /// <summary>
            /// Start time and length in days of the active period, with the last claimed day.
            /// </summary>
            public double activeDayTime;
            public int activeDayCount;
            public int lastClaimDay;
            
            // func //
            public bool IsDayInActiveRange(int day) {
                // A half-open range from 0 up to, but not including, activeDayCount. Example:
                // activeDayCount 30 accepts days 0 to 29 and rejects 30 and -1. When
                // activeDayCount is 0, every day is rejected.
                return day >= 0 && day < activeDayCount;
            }
        }
        
        [Serializable] public class Pass
        {
            /// <summary>
            /// Pass state: its index and opening, whether it was purchased, the free and paid
            /// reward lists, and freeChoice.
            /// </summary>
            public int index;

            public string openID;
            public bool purchased;
            public List<int> freeRewards;
            public List<int> paidRewards;

            public int freeChoice;
        }
        
        [Serializable] public class CRM
            {
            /// <summary>
            /// crmID decides IsValid: a null or empty id marks the entry invalid, whatever the
            /// other fields hold.
            /// </summary>
            public string crmID;
                public double startDate;
                public bool purchased;
                public bool received;

                /// <summary>
                /// Example: crmID "" gives false even when purchased is true.
                /// </summary>
                public bool IsValid => !string.IsNullOrEmpty(crmID);
            }
    }
    

    // COLLECTOR'S BOOK
    
    [Serializable] public class ColBook
    {
        public Unit unit;
        
        [Serializable] public class Unit
        {
            /// <summary>
            /// Open-reward ids of the collector's book unit section.
            /// </summary>
            public List<string> openReward;
        }
    }
    
    
    // ------------------------------------------------------------------------
    
    // VAULT

    [Serializable] public class Vault
    {
        /// <summary>
        /// Currency balances, plus a unit id list.
        /// </summary>
        public VaultCrns crns;
        public List<string> unitForERPs;
    }
    
    [Serializable] public class VaultCrns
    {
        /// <summary>
        /// One balance per currency, each with now, added and spent.
        /// </summary>
        public VaultCrn gold;
        public VaultCrn diamond;
        public VaultCrn paiddia;
        public VaultCrn crystal;
        public VaultCrn essence;
    }
    
    [Serializable] public class VaultCrn
    {
        /// <summary>
        /// long counters, wider than the int counters of InvenItem.
        /// </summary>
        public long now;
        public long added;
        public long spent;
    }
    
    // INVENTORY
    
    [Serializable] public class Inven
    {
        /// <summary>
        /// Inventory entries keyed by itemID.
        /// </summary>
        public List<InvenItem> items;
    }
    
    [Serializable] public class InvenItem
    {
        public string itemID;
        /// <summary>
        /// Current, added and spent counts as int, with the time of the last add and a new-item
        /// flag.
        /// </summary>
        public int now;
        public int added;
        public int spent;
        public double lastAddDate;
        public bool newAdded;
    }


    // MARKET
    
    [Serializable] public class Market
    {
        /// <summary>
        /// Market sets, and the products within them.
        /// </summary>
        public List<MarketSet> sets;
        public List<MarketPrd> prds;
        
        [Serializable] public class MarketSet
        {
            /// <summary>
            /// A market set id with its opening.
            /// </summary>
            public string msID;
            public string openID;
        }

        [Serializable] public class MarketPrd
        {
            public string guid;
            /// <summary>
            /// msID links a product to a MarketSet. boughtCnt counts purchases of that product.
            /// </summary>
            public string msID;
            public string mpID;
            public int boughtCnt;
        }
    }
    
    
    // DROPCHEST
    
    [Serializable] public class DropChest
    {
        public IdleStack idleStack;
        
        [Serializable] public class IdleStack
        {
            /// <summary>
            /// Idle stack state: last stack time, stacked seconds and count, and the hero
            /// experience and valuables gathered.
            /// </summary>
            public double lastStackTime;
            public double stackSeconds;
            public int stackCount;
            public int heroExp;
            public List<ValuObj> valus;
        }
    }


    // GACHA
    
    [Serializable] public class Gacha
    {
        /// <summary>
        /// Gacha region menu state and pickup unit.
        /// </summary>
        public Region region;
        public Pickup pickup;
        
        [Serializable] public class Region
        {
            /// <summary>
            /// The same fields as the ShopGachaOpenRegionMenu result.
            /// </summary>
            public string openID;
            public List<string> menuIDs;
            public string lastSelMenuID;
        }
        
        [Serializable] public class Pickup
        {
            /// <summary>
            /// The pickup unit's unitID, as the field's own comment says.
            /// </summary>
            public string unitID; // Pickup Unit's unitID
        }
    }


    // ARMORY
    
    [Serializable] public class Armory
    {
        /// <summary>
        /// Stored gear held as counts per cgID.
        /// </summary>
        public List<ColdGear> coldGears;
    }
    
    [Serializable] public class ColdGear
    {
        /// <summary>
        /// Count of gear with this cgID.
        /// </summary>
        public string cgID;
        public int cnt;
    }


    // DEPOT
    
    [Serializable] public class Depot
    {
        /// <summary>
        /// Stored relics held as counts per crID.
        /// </summary>
        public List<ColdRelic> coldRelics;
    }
    
    [Serializable] public class ColdRelic
    {
        /// <summary>
        /// Count of relics with this crID.
        /// </summary>
        public string crID;
        public int cnt;
    }
    
    
    // MESSAGE
    
    [Serializable] public class MsgMgr
    {
        /// <summary>
        /// Per-message read, receipt and delete times.
        /// </summary>
        public List<MsgState> arrMsgStates;
    }
    
    [Serializable] public class MsgState
    {
        public string msgID;
        public double readT; // read date time
        public double rcvT; // receipt date time
        public double delT; // delete date time
    }
    
    [Serializable] public class Message
    {
        /// <summary>
        /// A message with its sender, receiver and content, plus start and expiry times.
        /// </summary>
        public string guid;
        public string type;
        public From from;
        public To to;
        public Cont cont;
        public double startT;
        public double expireT;
        
        /// <summary>
        /// A flag kept on the message beside its times.
        /// </summary>
        public bool noRcvAll;
        
        
        [Serializable] public class From
        {
            /// <summary>
            /// Sender icon, type and id.
            /// </summary>
            public string icon;
            public string type;
            public string id;
        }
        
        [Serializable] public class To
        {
            /// <summary>
            /// Receiving player's game user id.
            /// </summary>
            public string rcvGameUserID;
        }
        
        [Serializable] public class Cont
        {
            /// <summary>
            /// Attached valuables, and title and body strings with their argument lists.
            /// </summary>
            public List<ValuObj> valuables;
            public string title;
            public List<string> titleArgs;
            public string body;
            public List<string> bodyArgs;
        }
    }
    
    
    // UNIT
    
    [Serializable] public class Unit
    {
        /// <summary>
        /// Unit.IsValid reads meta.typeID, so meta must be non-null before IsValid is called.
        /// </summary>
        public Meta meta;
        public Growth growth;
        public Gears gears;
        public Hashtag hashtag;
        public Conf conf;
        
        public double createDate;
        
        [Serializable] public class Meta
        {
            /// <summary>
            /// An empty or null typeID makes the unit invalid.
            /// </summary>
            public string typeID; // unit type id
            public string guid;
        }
        
        [Serializable] public class Growth
        {
            /// <summary>
            /// Unit level and upperPsvLv.
            /// </summary>
            public int level;
            public int upperPsvLv;
        }
        
        [Serializable] public class Gears
        {
            /// <summary>
            /// Guids of equipped gear, one per slot. Gear.unitGuid holds the reverse link from a
            /// gear back to its unit.
            /// </summary>
            public string GA; // Gear Guid
            public string GB;
            public string GC;
        }
        
        [Serializable] public class Hashtag
        {
            /// <summary>
            /// Hashtag points and active ids.
            /// </summary>
            public int point;
            public List<string> activeIDs;
        }
        
        [Serializable] public class Conf
        {
            /// <summary>
            /// Lock flag, and the flag behind the new-item icon.
            /// </summary>
            public bool locked;
            public bool newAdded; // Show new alert icon.
        }
        
        
        /// <summary>
        /// returns false for unlearned or invalid unit.
        /// </summary>
        public bool IsValid => !string.IsNullOrEmpty(this.meta.typeID);
    }
    
    
    // GEAR
    
    [Serializable] public class Gear
    {
        /// <summary>
        /// typeID names the kind of gear; guid identifies this one piece.
        /// </summary>
        public string typeID;
        public string guid;
        /// <summary>
        /// Values that the upgrade result returns as newUpgrade and newPoint.
        /// </summary>
        public int upgrade;
        public int point;
        public string unitGuid; // if not empty string, just mark it belongs to that unit guid
        /// <summary>
        /// mcItemID, also present on Relic.
        /// </summary>
        public string mcItemID;
    }
    
    
    // PARTY
    
    [Serializable] public class Party
    {
        public string id;
        /// <summary>
        /// Guids of the units placed in the party.
        /// </summary>
        public List<string> unitGuids; // fill in if unit put in party
        /// <summary>
        /// An initState flag kept on the party.
        /// </summary>
        public bool initState;
    }
    
    
    // RELIC
    
    [Serializable] public class Relic
    {
        /// <summary>
        /// Relic identity: guid, type id and prefID, plus effect ids and level.
        /// </summary>
        public string guid;
        public string typeID;
        public string prefID;
        public List<string> effectIDs;
        public int level;
        public string mcItemID;
        public double createDate;

        /// <summary>
        /// Same lock and new-icon flags as Unit.Conf.
        /// </summary>
        public Conf conf;
        
        [Serializable] public class Conf
        {
            public bool locked;
            public bool newAdded; // Show new alert icon.
        }
    }


    // GALLERY
    
    [Serializable] public class Gallery
    {
        /// <summary>
        /// Gallery relics, and the current offer.
        /// </summary>
        public List<Relic> relics;
        public Offer offer;

        [Serializable] public class Offer
        {
            /// <summary>
            /// Offered relics, a bool list of bought flags, and the refresh time.
            /// </summary>
            public List<Relic> offeredRelics;
            public List<bool> boughtRelics;
            public double refreshTime;
        }
    }
}
