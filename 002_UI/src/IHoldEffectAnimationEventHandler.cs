/*
 * Plays a hold effect at a world position, invoking a callback, and can stop it.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public interface IHoldEffectAnimationEventHandler : IEventSystemHandler
{
    void Play(Vector3 worldPosition, System.Action callback);
    void Stop();
}
