/*
 * Table rows keyed by VIP level, plus smaller rows for views, waves and wisemen. Customize must
 * run before any lookup: it copies the serialized f_ fields into a dictionary keyed by PsvEffName
 * names, builds the idle and nightmare reward buff maps from positive bonuses only, and rebuilds
 * unlockIDs from the boolean flags. The unlock check compares a state's VIP level with this row's
 * Level.
 */
using System;
using System.Collections.Generic;
using GameEnums;
using UnityEngine;

namespace GameData.JsonObject
{
    [Serializable]
    public class VipLevel : UnlockBase
    {
        [SerializeField] private int level;

        public int          vipPoint;
        public string       icon;
        
        [SerializeField] private bool  f_BattleSpeedx2;                                     // BattleSpeedx2
        [SerializeField] private bool  f_BattleSpeedx3;                                     // BattleSpeedx3
        [SerializeField] private int   f_MarketResetBonusCount;                             // MarketResetBonusCount
        [SerializeField] private float f_IdleRewardBonus_Crystal;                           // IdleRewardBonus_Crystal
        [SerializeField] private float f_IdleRewardBonus_Essence;                           // IdleRewardBonus_Essence
        [SerializeField] private float f_IdleRewardBonus_Gold;                              // IdleRewardBonus_Gold
        [SerializeField] private int   f_IdleRewardBonus_StackCount;                        // IdleRewardBonus_StackCount
        [SerializeField] private int   f_IncidentCrystalAddmission;                         // IncidentCrystalAddmission
        [SerializeField] private int   f_IncidentEssenceAddmission;                         // IncidentEssenceAddmission
        [SerializeField] private int   f_IncidentGoldAddmission;                            // IncidentGoldAddmission
        [SerializeField] private bool  f_IncidentRetryOpen;                                 // IncidentRetryOpen
        [SerializeField] private bool  f_IncidentSweepOpen;                                 // IncidentSweepOpen
        [SerializeField] private int   f_UnitSlotBonus;                            // UnitSlotBonus
        [SerializeField] private float f_nightmareDCbonus;                           // nightmareDCbonus
        [SerializeField] private int   f_nightmareSkipStage;                        // nightmareSkipStage
        [SerializeField] private int   f_MarketSpePrdCount;                                 // MarketSpePrdCount
        [SerializeField] private bool  f_OfficeSearchBundle;                                // OfficeSearchBundle

        // Exchange
        [SerializeField] private List<FF.Types.Valu.ValuObj> rewardValus;

        /// <summary>
        /// This and the two buff maps are null until Customize runs, so the lookup methods below
        /// throw NullReferenceException if called before it.
        /// </summary>
        private Dictionary<string, double> _valuesForKey;
        private Dictionary<string, float>  _idleRewardBuff;
        private Dictionary<string, float>  _nightmareRewardBuff;

        public override object GetTableKey() => level;

        public int Level => level;

        // Exchange
        public List<FF.Types.Valu.ValuObj> RewardValus => rewardValus;

        public bool BattleSpeedx2                       => f_BattleSpeedx2;

        public bool BattleSpeedx3                       => f_BattleSpeedx3;

        public bool OfficeSearchBundle                  => f_OfficeSearchBundle;

        public int MarketResetBonusCount                => f_MarketResetBonusCount;

        public float IdleRewardBonus_Crystal            => f_IdleRewardBonus_Crystal;

        public float IdleRewardBonus_Essence            => f_IdleRewardBonus_Essence;

        public float IdleRewardBonus_Gold               => f_IdleRewardBonus_Gold;

        public int IdleRewardBonus_StackCount           => f_IdleRewardBonus_StackCount;

        public int IncidentCrystalAddmission            => f_IncidentCrystalAddmission;

        public int IncidentEssenceAddmission            => f_IncidentEssenceAddmission;

        public int IncidentGoldAddmission               => f_IncidentGoldAddmission;

        public bool IncidentRetryOpen                   => f_IncidentRetryOpen;

        public bool IncidentSweepOpen                   => f_IncidentSweepOpen;

        public int UnitSlotBonus                 => f_UnitSlotBonus;

        public float nightmareDCbonus              => f_nightmareDCbonus;

        public int nightmareSkipStage           => f_nightmareSkipStage;

        public int MarketSpePrdCount                    => f_MarketSpePrdCount;

        public Dictionary<string, float> IdleRewardBuff => _idleRewardBuff;

        public Dictionary<string, float> NightmareRewardBuff => _nightmareRewardBuff;

        /// <summary>
        /// True only when both rows define the key and this row's value is strictly greater. For
        /// example, 0.2 against 0.1 gives true, while equal values or a missing key give false.
        /// </summary>
        public bool IsValueImproved(string vipEffID, VipLevel other)
        {
            if (!_valuesForKey.ContainsKey(vipEffID) || !other._valuesForKey.ContainsKey(vipEffID))
                return false;

            var otherValue = other._valuesForKey[vipEffID];
            return _valuesForKey[vipEffID] > otherValue;
        }

        public bool IsValueActive(string vipEffID)
        {
            // An effect counts as active only when its value is above 0, so zero and negative
            // values are both inactive.
            return _valuesForKey.ContainsKey(vipEffID) && _valuesForKey[vipEffID] > 0.0;
        }

        public double GetValue(string vipEffID)
        {
            // A missing key returns 0, which cannot be told apart from a stored zero.
            if (!_valuesForKey.ContainsKey(vipEffID))
                return 0;

            return _valuesForKey[vipEffID];
        }

        /// <summary>
        /// base.Customize runs first. Then each dictionary and unlockIDs is replaced with a new
        /// instance, so calling this again rebuilds the data instead of adding to it.
        /// </summary>
        public override void Customize(IGameData gameData)
        {
            base.Customize(gameData);

            // dictionary for quick access
            _valuesForKey = new Dictionary<string, double>();
            // Booleans are stored as 1 or 0, so IsValueActive and IsValueImproved treat them like
            // numeric effects.
            _valuesForKey[PsvEffName.BattleSpeedx2.ToString()]                  = BattleSpeedx2 ? 1 : 0;
            _valuesForKey[PsvEffName.BattleSpeedx3.ToString()]                  = BattleSpeedx3 ? 1 : 0;
            _valuesForKey[PsvEffName.MarketResetBonusCount.ToString()]          = MarketResetBonusCount;
            _valuesForKey[PsvEffName.IdleRewardBonus_Crystal.ToString()]        = IdleRewardBonus_Crystal;
            _valuesForKey[PsvEffName.IdleRewardBonus_Essence.ToString()]        = IdleRewardBonus_Essence;
            _valuesForKey[PsvEffName.IdleRewardBonus_Gold.ToString()]           = IdleRewardBonus_Gold;
            _valuesForKey[PsvEffName.IdleRewardBonus_StackCount.ToString()]     = IdleRewardBonus_StackCount;
            _valuesForKey[PsvEffName.IncidentCrystalAddmission.ToString()]      = IncidentCrystalAddmission;
            _valuesForKey[PsvEffName.IncidentEssenceAddmission.ToString()]      = IncidentEssenceAddmission;
            _valuesForKey[PsvEffName.IncidentGoldAddmission.ToString()]         = IncidentGoldAddmission;
            _valuesForKey[PsvEffName.IncidentRetryOpen.ToString()]              = IncidentRetryOpen ? 1 : 0;
            _valuesForKey[PsvEffName.IncidentSweepOpen.ToString()]              = IncidentSweepOpen ? 1 : 0;
            _valuesForKey[PsvEffName.UnitSlotBonus.ToString()]                  = UnitSlotBonus;
            _valuesForKey[PsvEffName.nightmareDCbonus.ToString()]               = nightmareDCbonus;
            _valuesForKey[PsvEffName.nightmareSkipStage.ToString()]             = nightmareSkipStage;
            _valuesForKey[PsvEffName.MarketSpePrdCount.ToString()]              = MarketSpePrdCount;
            _valuesForKey[PsvEffName.OfficeSearchBundle.ToString()]             = OfficeSearchBundle ? 1 : 0;

            #region Idle Buff customize

            // Only resources with a positive bonus get an entry. For example, a gold bonus of 0.1
            // with zero crystal and essence gives a single gold entry.
            _idleRewardBuff = new Dictionary<string, float>();
            if (IdleRewardBonus_Gold > 0)
                _idleRewardBuff[PsvEffRewardType.gold.ToString()] = IdleRewardBonus_Gold;
            if (IdleRewardBonus_Crystal > 0)
                _idleRewardBuff[PsvEffRewardType.crystal.ToString()] = IdleRewardBonus_Crystal;
            if (IdleRewardBonus_Essence > 0)
                _idleRewardBuff[PsvEffRewardType.essence.ToString()] = IdleRewardBonus_Essence;           

            #endregion


            #region Nigtmare Buff customize            
            // Holds the dungeon-coin bonus only when nightmareDCbonus is above 0; otherwise the
            // map stays empty.
            _nightmareRewardBuff = new Dictionary<string, float>();
            if (nightmareDCbonus > 0)
                _nightmareRewardBuff[PsvEffRewardType.NIGHTMARE_dungeoncoin.ToString()] = nightmareDCbonus;
            #endregion

            #region unlock items customizing

            // unlock items customize
            unlockIDs = new List<string>();

            // 신속 전투
            if (BattleSpeedx2)
            {
                // The x2 flag unlocks both the x2 and the x3 speed items.
                unlockIDs.Add(UnlockItemID.x2_speed_up);
                unlockIDs.Add(UnlockItemID.x3_speed_up);
            }

            // The x3 flag unlocks only the x4 item, independent of the x2 flag.
            if (BattleSpeedx3)
                unlockIDs.Add(UnlockItemID.x4_speed_up);


            // 사건 빠른 전투
            if (IncidentSweepOpen)
                unlockIDs.Add(UnlockItemID.incident_quick_battle);

            // 사건 재도전
            if (IncidentRetryOpen)
                unlockIDs.Add(UnlockItemID.incident_reset);

            // 서치 번들
            if (OfficeSearchBundle)
                unlockIDs.Add(UnlockItemID.office_search_bundle_open);

            #endregion
        }

        public override bool IsStateLocked(IUnlockState state)
        {
            // Locked while the state's VIP level is below this row's Level. For example, a state
            // at 3 is locked by a level-5 row, and a state at 5 is not.
            return state.GetVipLevelForUnlock() < Level;
        }

        public override string GetLockAlertMessage()
        {
            // The resolved text is expected to take this row's Level as its {0} placeholder.
            return string.Format(GameData.GetTextResolve("LOCKED_BY_VIP_LEVEL"), Level);
        }
    }

    /// <summary>
    /// Rows keyed by index with min, max and value fields. Its Customize adds nothing beyond base.
    /// </summary>
    [Serializable]
    public class VipView : Base
    {
        public int index;
        public int min;      // min value
        public int max;      // max value
        public int value;
        public override object GetTableKey() => index;

        public override void Customize(IGameData gameData)
        {
            base.Customize(gameData);
        }
    }


    /// <summary>
    /// Row listing the unit ids and delay for a stage. It does not override the table key.
    /// </summary>
    [Serializable]
    public class Wave : Base
    {
        public int          stage;
        public List<string> arrUnits;
        public float        delay;
    }


    /// <summary>
    /// Row pairing an index with a string id.
    /// </summary>
    [Serializable]
    public class Wiseman : Base
    {
        public int    index;
        public string id;
    }
}
