using System;
using UnityEngine;
using Entitas;

/// <summary>
/// Base view contract: bind an entity, reset, and raise an event when the entity is destroyed.
/// </summary>
public interface IEntityView
{
    void SetEntity(IEntity entity);
    void Reset();

    event EventHandler<EntityDestroyedEventArgs> EntityDestroyedEvent;
}
