/*
 * Unity event handler that triggers the idle-reward earn effect toward a target location.
 */
using UnityEngine.EventSystems;

public interface ITakeIdleRewardUIEffectHandler : IEventSystemHandler
{
    void TriggerIdleRewardEarnEffect(UI.EffectLayer.TakeIdleRewardCtrl.TargetLoc target);
}
