/*
 * Keeps one body effect per shield on a battle unit in step with the unit's list of shield entity
 * ids. SetEntity registers this component as a listener. Each notification compares the new list
 * with the last one seen: effects keyed "SHIELD_"+id are cleared for ids that disappeared and
 * added from the shield entity's prefab for new ids, and then the new list replaces the stored
 * one.
 */
using System.Linq;
using Collections = System.Collections.Generic;

using UnityEngine;
using Entitas;
using static FF.EntityView.BattleView;

namespace Views.Components {
    [RequireComponent(typeof(EntityLinkerComp))]
    [RequireComponent(typeof(BattleUnitBodyEffectComp))]
    public class ShieldComp : MonoBehaviour
        , IBattleUnitShieldEIDsListener
    {

        Collections.List<int> _shieldEIDs = new Collections.List<int>();

        BattleEntity _unitEntity;
        EntityLinkerComp _entityLinkerComp;
        BattleUnitBodyEffectComp _battleUnitBodyEffect;

        void Awake() {
            _battleUnitBodyEffect = GetComponent<BattleUnitBodyEffectComp>();
            _entityLinkerComp = GetComponent<EntityLinkerComp>();
        }

        public void SetEntity(BattleEntity unitEntity) {
            _unitEntity = unitEntity;
            _unitEntity.AddBattleUnitShieldEIDsListener(this);
        }

        public void OnBattleUnitShieldEIDs(BattleEntity entity, Collections.List<int> List) {
            // Except is a set difference with distinct results. For example, old {1,2} and new
            // {2,3} remove 1 and add 3. Both queries are enumerated before _shieldEIDs is
            // replaced.
            Collections.IEnumerable<int> toRemovelist = _shieldEIDs.Except(List);
            Collections.IEnumerable<int> toAddlist = List.Except(_shieldEIDs);

            foreach (int eid in toRemovelist) {
                _battleUnitBodyEffect.ClearEffect("SHIELD_" + eid);
            }
            foreach (int eid in toAddlist) {
                // Each new shield entity is looked up by id in the linked battle context.
                BattleEntity shieldE = _entityLinkerComp.BtlCtx.GetEntityWithId(eid);
                // effect prefab genaration
                BattleBodyEffectView eff = _battleUnitBodyEffect.AddEffect("SHIELD_" + eid, shieldE.battleShieldInst.EffPrefab, BodyEffectClearType.CLEAR_WITH_MINUS_DURATION, null, 5);
            }
            // Stores a copy, so later changes to the caller's list do not alter the stored state.
            _shieldEIDs = new Collections.List<int>(List);
        }
    }
}
