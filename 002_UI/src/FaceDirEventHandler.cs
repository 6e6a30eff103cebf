/*
 * Forwards face-direction changes of one battle entity to FaceDirComp and, when it is assigned, to
 * BattleUnitUIComp.
 */
using UnityEngine;
using Entitas;
using GameEnums;
using Views.Components;

public class FaceDirEventHandler : MonoBehaviour, IBattleFaceDirListener
{
    private BattleEntity _entity;
    public FaceDirComp FaceDirComp;
    public BattleUnitUI BattleUnitUIComp;

    public void SetEntity(Entitas.IEntity entity)
    {
        _entity = (BattleEntity)entity;
        _entity.AddBattleFaceDirListener(this);
    }

    public void UnsetEntity()
    {
        // The listener is removed only from a still-enabled entity; the reference is cleared
        // either way.
        if (_entity != null && _entity.isEnabled)
        {
            _entity.RemoveBattleFaceDirListener(this);
        }
        _entity = null;
    }

    public void OnBattleFaceDir(BattleEntity entity, DirX Value)
    {
        FaceDirComp.SetFaceDir(Value);
        BattleUnitUIComp?.SetFaceDir(Value);
    }
}
