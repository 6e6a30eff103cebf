using UnityEngine;

namespace Views.Battle.Missiles
{
    /// <summary>
    /// View of a projectile that follows its target: each frame it takes the position of the battle entity its
    /// EntityLinkerComp links, and it removes itself when that entity is gone.
    /// </summary>
    [DisallowMultipleComponent]
    public class FollowMissileView : MonoBehaviour
    {
        BattleEntity _entity;

        public void SetEntity(BattleEntity entity)
        {
            _entity = entity;
        }

        void Update()
        {
            if (_entity == null) return;
            if (!_entity.isEnabled || _entity.isBattleDestroyed)
            {
                _entity = null;
                Destroy(gameObject);
                return;
            }
            if (_entity.hasPosition)
                transform.localPosition = new Vector3(_entity.position.Value.X, _entity.position.Value.Y, transform.localPosition.z);
        }
    }
}
