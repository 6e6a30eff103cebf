/*
 * Drop view that takes its movement settings from the battle's drop effect asset and its
 * box-effect delay from the box effect asset. After landing and staying, it hides its body and
 * shows an idle warp effect. When the box-effect delay ends, it raises an event carrying the
 * drop's type so a chest box gets made. Linking and resetting both restore the body and effect to
 * their starting visibility.
 */
using Entitas;
using System;
using UnityEngine;
using DG.Tweening;
using UnityEngine.EventSystems;
using Views.Config;

public class DropItemView : DropMovementViewBase
{
    public GameObject BodyObject;
    public GameObject IdleWarpEffect;

    protected override void OnStopDelahFinished()
    {
        if (BodyObject)
        {
            BodyObject.SetActive(false);
        }
        if (IdleWarpEffect)
        {
            IdleWarpEffect.SetActive(true);
        }
    }

    protected override void OnFinishedMovement()
    {
        var dropItemEntity = _entityLinkerComp.GetEntity(); // 여기서 사용되는 데이터는 BattleDropItemComponent!! BattleVillageDropEntity가 아님!!!

        // 여기서 상자가 날아가는 도중에 상자를 생성하라는 신호를 드랍타입을 인자로 넘겨줌.
        FF.GameInst.EventManager.TriggerEvent<IDropItemToChestBoxEventHandler>((handler, data) => 
            handler.DropItemToChestBox(dropItemEntity.battleDropItem.Type));
    }

    protected override BattleDropMovementSO GetMovementSO()
    {
        // Returns null when no battle context exists for the name.
        return Contexts.Battle(_battleName)?.GetBattleDropEffectSO();
    }

    public override void SetEntity(IEntity entity)
    {
        base.SetEntity(entity);

        var boxEffectSO = Views.Config.BattleDropToBoxEffectSO.GetStatic();
        // Set after base.SetEntity, which leaves this delay alone, so the base Update counts it
        // down once the stay time ends.
        _boxEffDelay = boxEffectSO.DropBoxEffectDelay;

        if (BodyObject)
        {
            BodyObject.SetActive(true);
        }
        if (IdleWarpEffect)
        {
            IdleWarpEffect.SetActive(false);
        }
    }

    public override void Reset()
    {
        base.Reset();

        if (BodyObject)
        {
            BodyObject.SetActive(true);
        }
        if (IdleWarpEffect)
        {
            IdleWarpEffect.SetActive(false);
        }
    }
}
