/*
 * Moves the GameObject to each new position of its linked entity until UnsetEntity stops the
 * listening.
 */
using UnityEngine;

public class PositionEventHandler : MonoBehaviour, IPositionListener
{
    private BattleEntity _entity;

    public void SetEntity(Entitas.IEntity entity)
    {
        _entity = (BattleEntity)entity;
        _entity.AddPositionListener(this);
    }

    public void UnsetEntity()
    {
        if (_entity != null && _entity.isEnabled)
        {
            _entity.RemovePositionListener(this);
        }
        _entity = null;
    }

    public virtual void OnPosition(BattleEntity entity, System.Numerics.Vector2 Value)
    {
        // Z is Y times CopyY2ZPositionComp.Y_TO_Z_RATE, which gives depth from vertical position.
        transform.localPosition = new Vector3(Value.X, Value.Y, Value.Y * CopyY2ZPositionComp.Y_TO_Z_RATE);
    }
}
