/*
 * Drives one party member's status slot in a battle UI. Init passes the battle name to each child
 * widget and has to run first, because the other calls look up the battle context by that name.
 * SetUnitEntity gives the unit entity and its stat entity to the widgets and registers the panel
 * for deck HP changes. It also shows or hides the HP, skill and cooldown parts according to
 * whether the unit's deck HP is above zero. OnBattleDeckAnyUnitHP reapplies that rule for the
 * bound unit, and UnsetUnitEntity and OnDestroy remove the registration.
 */
using UnityEngine;
using UnityEngine.UI;
using UI.UnitCard;
using CodeStage.AntiCheat.ObscuredTypes;
using DG.Tweening;

namespace UI.Party
{
    public class MemberStatePanel : MonoBehaviour, IBattleDeckAnyUnitHPListener
    {
        /// <summary>
        /// Combined with the unit id in SetUnitEntity to look up the unit's stat entity.
        /// </summary>
        string _partyID;
        /// <summary>
        /// Key passed to Contexts.Battle. It stays empty until Init runs, which OnDestroy checks.
        /// </summary>
        string _battleName;
        WorldEntity _unitEntity;

        public GameObject HPGaugePanel;
        public HPGauge HPGauge;
        public GameObject SkillGaugePanel;
        public SkillGauge SkillGauge;
        public SkillCooltimeCover SkillCooltimeCover;
        public DeadCover DeadCover;
        public SkillIconFrame SkillIconFrame;
        public JoinCooltimeCover JoinCooltimeCover;

        void OnDestroy()
        {
            // If Init never ran, or the battle has no listener UI entity, there is nothing to
            // unregister.
            if (string.IsNullOrEmpty(_battleName) || !Contexts.Battle(_battleName).isBattleListenerUI)
            {
                // 初期化前だった場合のために、処理を抜ける。
                return;
            }

            if (Contexts.Battle(_battleName).battleListenerUIEntity.hasBattleDeckAnyUnitHPListener)
            {
                Contexts.Battle(_battleName).battleListenerUIEntity.RemoveBattleDeckAnyUnitHPListener(this, true);
            }
        }

        public void Init(string battleName, string partyID)
        {
            HPGauge.SetBattleName(battleName);
            // SkillGauge, SkillCooltimeCover and JoinCooltimeCover are optional here and are
            // skipped when unassigned.
            SkillGauge?.Setup(battleName);
            SkillCooltimeCover?.Setup(battleName);
            DeadCover.SetBattleName(battleName);
            SkillIconFrame.SetBattleName(battleName);
            JoinCooltimeCover?.SetBattleName(battleName);

            _partyID = partyID;
            _battleName = battleName;
        }

        public void SetUnitEntity(WorldEntity e)
        {
            // A previous binding's registration is removed first. The panel is re-added below only
            // when the new entity is non-null.
            if (_unitEntity != null && Contexts.Battle(_battleName).battleListenerUIEntity.hasBattleDeckAnyUnitHPListener)
            {
                Contexts.Battle(_battleName).battleListenerUIEntity.RemoveBattleDeckAnyUnitHPListener(this, true);
            }

            _unitEntity = e;

            if (_unitEntity != null)
            {
                Contexts.Battle(_battleName).battleListenerUIEntity.AddBattleDeckAnyUnitHPListener(this);
            }

            gameObject.SetActive(true);
            HPGauge.OnSetUnitEntityEvent(e);
            DeadCover.OnSetUnitEntityEvent(e);
            SkillIconFrame.OnSetUnitEntityEvent(e);
            SkillGauge?.OnSetUnitEntityEvent(e);
            SkillCooltimeCover?.OnSetUnitEntityEvent(e);
            JoinCooltimeCover?.SetUnitEntity(e);

            // The stat entity is found by the unit id together with _partyID.
            WorldEntity uiStatEntity = Contexts.WorldUnitHelperService.GetUnitStatEntity(e.id.Value, _partyID);
            SkillIconFrame.OnSetUIStatEntityEvent(uiStatEntity);
            SkillGauge?.OnSetUIStatEntityEvent(uiStatEntity);
            SkillCooltimeCover?.OnSetUIStatEntityEvent(uiStatEntity);

            // HP情報取得
            BattleEntity battleEntity = Contexts.Battle(_battleName).GetEntityWithBattleDeckUnit(e.id.Value);
            // Example: a unit bound with HP 0 gets its HP gauge, skill gauge, icon frame and any
            // cooldown covers hidden, while HP 1 or more shows them.
            HPGaugePanel.SetActive(battleEntity.battleDeckUnitHP.Value > 0);
            SkillGaugePanel.SetActive(battleEntity.battleDeckUnitHP.Value > 0);
            SkillIconFrame.gameObject.SetActive(battleEntity.battleDeckUnitHP.Value > 0);
            if (JoinCooltimeCover != null)
            {
                JoinCooltimeCover.gameObject.SetActive(battleEntity.battleDeckUnitHP.Value > 0);
            }
            if (SkillCooltimeCover != null)
            {
                SkillCooltimeCover.gameObject.SetActive(battleEntity.battleDeckUnitHP.Value > 0);
            }
        }

        public void UnsetUnitEntity()
        {
            _unitEntity = null;
            if (Contexts.Battle(_battleName).battleListenerUIEntity.hasBattleDeckAnyUnitHPListener)
            {
                Contexts.Battle(_battleName).battleListenerUIEntity.RemoveBattleDeckAnyUnitHPListener(this, true);
            }
            // The panel is deactivated, then every widget gets null for both the unit and the stat
            // entity.
            gameObject.SetActive(false);
            HPGauge.OnSetUnitEntityEvent(null);
            DeadCover.OnSetUnitEntityEvent(null);
            SkillIconFrame.OnSetUnitEntityEvent(null);
            SkillIconFrame.OnSetUIStatEntityEvent(null);
            SkillGauge?.OnSetUnitEntityEvent(null);
            SkillGauge?.OnSetUIStatEntityEvent(null);
            SkillCooltimeCover?.OnSetUnitEntityEvent(null);
            SkillCooltimeCover?.OnSetUIStatEntityEvent(null);
            JoinCooltimeCover?.SetUnitEntity(null);
        }

        public WorldEntity GetUnitEntity()
        {
            return _unitEntity;
        }

        /// <summary>
        /// Runs for any deck unit's HP change, so the WorldEid comparison limits it to the bound
        /// unit.
        /// </summary>
        public void OnBattleDeckAnyUnitHP(BattleEntity entity, ObscuredLong value)
        {
            if (_unitEntity == null || entity.battleDeckUnit.WorldEid != _unitEntity.id.Value)
            {
                return;
            }

            if (_unitEntity == null)
            {
                return;
            }

            // Reapplies the above-zero visibility rule each time HP changes. HP dropping to 0
            // hides these parts, and rising above 0 shows them again. The join cooldown cover
            // keeps the state set at binding.
            HPGaugePanel.SetActive(value > 0);
            SkillGaugePanel.SetActive(value > 0);
            SkillIconFrame.gameObject.SetActive(value > 0);
            if (SkillCooltimeCover != null)
            {
                SkillCooltimeCover.gameObject.SetActive(value > 0);
            }
        }
    }
}
