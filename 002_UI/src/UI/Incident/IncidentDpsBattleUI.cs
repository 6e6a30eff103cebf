/*
 * Shows boss damage in the gold incident battle as a gauge split into steps. Awake sets the battle
 * name and party type, subscribes to the boss-appeared event and loads each reward step's MaxVal
 * as a damage threshold, all before the base Awake. When a boss appears, ShowWithBossUnit listens
 * to its HP changes, replaces the last threshold with the boss's final max HP and draws the gauge.
 * Every later HP event redraws it through SetGaugeBar, which also pushes the current step to the
 * battle context.
 */
namespace UI.Incident
{
    using CodeStage.AntiCheat.ObscuredTypes;
    using GameEnums;
    using System.Collections.Generic;
    using System.Linq;
    using UI;
    using UI.EmbassyComponent;
    using UI.Icons;
    using Utilities;

    public class IncidentDpsBattleUI : IncidentBattleUIBase, IBattleCurHPListener,
                                       IBattleFinalStatHPListener, IBtlMgrAnyStageBossAppearedListener
    {
        public LocalizedText textHPStep;        public LocalizedText textHPStatus;        public ProgressBar progressBar;
        /// <summary>
        /// Stays 0 until a boss has appeared.
        /// </summary>
        private int _bossUnitEid = 0;
        /// <summary>
        /// Starts at 1, so the first draw adds no drop while damage is still inside the first step.
        /// </summary>
        private int _hpStep = 1;
        /// <summary>
        /// Cumulative damage limits, one per reward step. The last entry always holds the current
        /// boss's max HP once a boss is shown.
        /// </summary>
        private List<long> _incidentDpsBossHPList;
        protected override void Awake()
        {
            _battleName = "IncidentGoldBattle";
            _partyType = PartyType.IncidentDps;

            var btlMgrContext = Contexts.BattleManager(_battleName);
            btlMgrContext.btlMgrListenerUIEntity.AddBtlMgrAnyStageBossAppearedListener(this);

            var roomId = btlMgrContext.btlMgrRoomInfo.RoomID;
            var rewardTable = Contexts.GameData.Get<GameData.JsonObject.RoomIncident>(roomId).RewardTable;
            _incidentDpsBossHPList = rewardTable.Steps.Select(dStep => dStep.MaxVal).ToList();
            base.Awake();
        }
        /// <summary>
        /// Removes the listener only when the context and its listener component still exist.
        /// </summary>
        protected override void OnDestroy()
        {
            base.OnDestroy();

            var btlMgrContext = Contexts.BattleManager(_battleName);
            if (btlMgrContext != null
                && btlMgrContext.isBtlMgrListenerUI
                && btlMgrContext.btlMgrListenerUIEntity.hasBtlMgrAnyStageBossAppearedListener)
            {
                btlMgrContext.btlMgrListenerUIEntity.RemoveBtlMgrAnyStageBossAppearedListener(this);
            }
        }

        /// <summary>
        /// Example with limits [100, 300, 600], maxHP 600 and curHP 450: damage is 150, the first
        /// limit it does not exceed is 300 at index 1, so prev is 100, curr is 300 and the step
        /// shown is 2. The text reads "150 / 300" and the bar gets FFInteger.Rate(50, 200). If
        /// damage exceeds every entry, prev and curr stay 0 and the step falls back to 1.
        /// </summary>
        private void SetGaugeBar(long curHP, long maxHP)
        {
            long damage = maxHP - curHP;

            long prevMaxHP = 0;
            long currMaxHP = 0;
            int hpStepIndex = 0;

            for (int step = 0; step < _incidentDpsBossHPList.Count; step++)
            {
                if (damage <= _incidentDpsBossHPList[step])
                {
                    if (step > 0)
                    {
                        prevMaxHP = _incidentDpsBossHPList[step - 1];
                    }
                    currMaxHP = _incidentDpsBossHPList[step];
                    hpStepIndex = step;
                    break;
                }
            }

            // step 은 참고용으로 보여지는 숫자이지 꼭 보스 리스트 인덱스에 해당하지는 않는다.
            var curHPStep = hpStepIndex + 1;

            // Any change of step, up or down, adds a drop-custom entry for the boss with
            // "DropCustom_IncidentGold" and 1.5f.
            if (_hpStep != curHPStep)
            {
                var context = Contexts.Battle("IncidentGoldBattle");
                var entity = context.GetEntityWithId(_bossUnitEid);
                context.AddBattleDropCustomEntity(entity, "DropCustom_IncidentGold", 1.5f);
            }
            _hpStep = curHPStep;
            Contexts.Battle("IncidentGoldBattle").ReplaceBattleViewIncidentGoldHPStep(_hpStep);

            textHPStep.SetText(_hpStep.ToString());
            textHPStatus.SetText($"{damage} / {currMaxHP}");
            // The bar measures progress within the current step only, not across the whole fight.
            progressBar.Set((float)FFInteger.Rate(damage - prevMaxHP, currMaxHP - prevMaxHP));
        }

        /// <summary>
        /// Needs at least one reward step; with an empty list the index becomes -1 and the write
        /// throws.
        /// </summary>
        public void ShowWithBossUnit(int bossUnitEid)
        {
            _bossUnitEid = bossUnitEid;

            var bossUnit = Contexts.Battle(_battleName).GetEntityWithId(bossUnitEid);
            bossUnit.AddBattleFinalStatHPListener(this);
            bossUnit.AddBattleCurHPListener(this);
            _incidentDpsBossHPList[_incidentDpsBossHPList.Count - 1] = bossUnit.battleFinalStatHP.Value;

            SetGaugeBar(bossUnit.battleCurHP.Value, bossUnit.battleFinalStatHP.Value);
        }

        public void OnBattleCurHP(BattleEntity entity, ObscuredLong value)
        {
            SetGaugeBar(value, entity.battleFinalStatHP.Value);
        }

        /// <summary>
        /// Keeps the last limit equal to the boss's max HP whenever that value changes.
        /// </summary>
        public void OnBattleFinalStatHP(BattleEntity entity, ObscuredLong value)
        {
            _incidentDpsBossHPList[_incidentDpsBossHPList.Count - 1] = value;
            SetGaugeBar(entity.battleCurHP.Value, value);
        }

        public void OnBtlMgrAnyStageBossAppeared(BattleManagerEntity entity, int bossUnitEid)
        {
            ShowWithBossUnit(bossUnitEid);
        }
    }
}
