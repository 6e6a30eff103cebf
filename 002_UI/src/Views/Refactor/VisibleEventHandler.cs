/*
 * Mirrors a battle entity's visibility onto a VisibleComp: SetEntity registers this as the
 * entity's visible listener, UnsetEntity removes it, and each reported change is copied into
 * VisibleComp.Visible.
 */
using UnityEngine;
using Views.Components;

namespace Views.Refactor
{
    public class VisibleEventHandler : MonoBehaviour, IVisibleListener
    {
        private BattleEntity _entity;
        public VisibleComp VisibleComp;

        public void SetEntity(Entitas.IEntity entity)
        {
            // The cast throws if the entity is not a BattleEntity.
            _entity = (BattleEntity) entity;
            _entity.AddVisibleListener(this);
        }

        /// <summary>
        /// The listener added in SetEntity is removed here.
        /// </summary>
        public void UnsetEntity()
        {
            if (_entity != null)
            {
                _entity.RemoveVisibleListener(this);
            }
            _entity = null;
        }

        public void OnVisible(BattleEntity entity, CodeStage.AntiCheat.ObscuredTypes.ObscuredBool Value)
        {
            VisibleComp.Visible = Value;
        }
    }
}
