/*
 * Boss health bar for a named battle. It subscribes to the battle manager's ready and
 * boss-appeared events, shows the panel for the appearing boss, and subscribes to that boss
 * entity's HP and shield events to keep the gauges current. Each HP or shield callback pairs the
 * new value with the entity's other current value, so a change to either one recomputes the rate.
 * The panel is hidden at start and on each ready state.
 */
using UnityEngine;

namespace UI
{
    public class BossHPUI : MonoBehaviour,
        IBattleCurHPListener,
        IBattleFinalStatHPListener,
        IBattleUnitShieldTotalMaxHPListener,
        IBattleUnitShieldTotalCurHPListener,
        IBtlMgrAnyStateReadyListener,
        IBtlMgrAnyStageBossAppearedListener
    {
        public GameObject panel;
        public GaugeBar gaugeBar;
        public AnimatingGaugeBar backGaugeBar;
        public GaugeBar shieldGaugeBar;
        public AnimatingGaugeBar shieldBackGaugeBar;

        public Eclipse.IconThumbnailSetter iconThumbnailSetter;
        public string battleName;

        int _bossUnitEid;
        /// <summary>
        /// The thumbnail is reloaded only when the boss's string ID differs from this, so
        /// consecutive appearances of the same boss keep the current image.
        /// </summary>
        string _prevBossUnitID;

        void Start()
        {
            var ctx = Contexts.BattleManager(battleName);
            ctx.btlMgrListenerUIEntity.AddBtlMgrAnyStateReadyListener(this);
            ctx.btlMgrListenerUIEntity.AddBtlMgrAnyStageBossAppearedListener(this);

            Hide();
        }

        void OnDestroy()
        {
            var ctx = Contexts.BattleManager(battleName);
            // The null check and the isBtlMgrListenerUI flag guard against a context without a
            // listener entity at destruction time.
            if (ctx != null && ctx.isBtlMgrListenerUI)
            {
                if (ctx.btlMgrListenerUIEntity.hasBtlMgrAnyStateReadyListener) ctx.btlMgrListenerUIEntity.RemoveBtlMgrAnyStateReadyListener(this);
                if (ctx.btlMgrListenerUIEntity.hasBtlMgrAnyStageBossAppearedListener) ctx.btlMgrListenerUIEntity.RemoveBtlMgrAnyStageBossAppearedListener(this);
            }
        }

        public void ShowWithBossUnit(int bossUnitEid)
        {
            // The panel is shown before the entity lookup, so an eid with no entity leaves it
            // visible with the previous gauge values.
            panel.SetActive(true);

            _bossUnitEid = bossUnitEid;
            var entity = Contexts.Battle(battleName).GetEntityWithId(bossUnitEid);
            if (entity == null) return;

            // Listeners go on the boss entity itself, so updates arrive only for this unit.
            entity.AddBattleFinalStatHPListener(this);
            entity.AddBattleCurHPListener(this);
            entity.AddBattleUnitShieldTotalMaxHPListener(this);
            entity.AddBattleUnitShieldTotalCurHPListener(this);

            var unitStringID = entity.battleGDUnit.GDUnit.id_s;
            if (_prevBossUnitID != (string)unitStringID)
            {
                iconThumbnailSetter.SetThumbnail(unitStringID);
                _prevBossUnitID = unitStringID;
            }

            SetGaugeBar(entity.battleCurHP.Value, entity.battleFinalStatHP.Value);
            // The shield bar is cleared on each boss change; shield listeners update it afterwards.
            SetShieldGaugeBar(0, 0);
        }

        public void Hide()
        {
            panel.SetActive(false);
        }

        public void OnBattleFinalStatHP(BattleEntity entity, CodeStage.AntiCheat.ObscuredTypes.ObscuredLong Value)
        {
            SetGaugeBar(entity.battleCurHP.Value, Value);
        }

        public void OnBattleCurHP(BattleEntity entity, CodeStage.AntiCheat.ObscuredTypes.ObscuredLong Value)
        {
            SetGaugeBar(Value, entity.battleFinalStatHP.Value);

            // A current HP of zero or below grays out the thumbnail.
            if (Value <= 0)
                iconThumbnailSetter.MakeGrayscale();
        }

        public void OnBattleUnitShieldTotalMaxHP(BattleEntity entity, CodeStage.AntiCheat.ObscuredTypes.ObscuredLong Value)
        {
            SetShieldGaugeBar(entity.battleUnitShieldTotalCurHP.Value, Value);
        }

        public void OnBattleUnitShieldTotalCurHP(BattleEntity entity, CodeStage.AntiCheat.ObscuredTypes.ObscuredLong Value)
        {
            SetShieldGaugeBar(Value, entity.battleUnitShieldTotalMaxHP.Value);
        }

        void SetGaugeBar(long curHP, long maxHP)
        {
            // The front bar and the animating back bar get the same rate.
            var rate = (float)Utilities.FFInteger.Rate(curHP, maxHP);
            gaugeBar?.SetRate(rate);
            backGaugeBar?.SetRate(rate);
        }

        void SetShieldGaugeBar(long curHP, long maxHP)
        {
            var rate = (float)Utilities.FFInteger.Rate(curHP, maxHP);
            shieldGaugeBar?.SetRate(rate);
            shieldBackGaugeBar?.SetRate(rate);
        }

        public void OnBtlMgrAnyStateReady(BattleManagerEntity entity)
        {
            // Ready hides the panel until a boss appears again.
            Hide();
        }

        public void OnBtlMgrAnyStageBossAppeared(BattleManagerEntity entity, int bossUnitEid)
        {
            ShowWithBossUnit(bossUnitEid);
        }
    }
}
