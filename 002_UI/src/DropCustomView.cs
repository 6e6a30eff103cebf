/*
 * Drop view that takes its movement settings from the custom asset path on the linked entity's
 * drop item, and does nothing when the stay or box-effect delays end.
 */
using Entitas;
using Views.Components;
using DG.Tweening;
using Views;
using Views.Config;

public class DropCustomView : DropMovementViewBase
{
    protected override void OnStopDelahFinished() { }
    protected override void OnFinishedMovement() { }

    protected override BattleDropMovementSO GetMovementSO()
    {
        return BattleDropCustomSO.GetStaticFromPath(_entityLinkerComp.GetEntity().battleDropItem.customSOPath);
    }
}
