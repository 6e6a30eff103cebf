/*
 * Relays a battle entity's HP and shield values to an IHealthPointComp. SetEntity subscribes to
 * four change events: max HP, current HP, current shield and max shield. Each callback forwards
 * its value to the matching Change method, and UnsetEntity removes the same four listeners if the
 * entity is still enabled, then drops the reference.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using Entitas;
using GameEnums;

public class HealthPointEventHandler : MonoBehaviour, IBattleCurHPListener, IBattleFinalStatHPListener, IBattleUnitShieldTotalMaxHPListener, IBattleUnitShieldTotalCurHPListener
{
    private BattleEntity _entity;
    /// <summary>
    /// Must be assigned before any subscribed value changes, since the callbacks call it without a
    /// null check.
    /// </summary>
    public IHealthPointComp HealthPointComp;

    public void SetEntity(Entitas.IEntity entity)
    {
        _entity = (BattleEntity)entity;
        _entity.AddBattleFinalStatHPListener(this);
        _entity.AddBattleCurHPListener(this);
        _entity.AddBattleUnitShieldTotalCurHPListener(this);
        _entity.AddBattleUnitShieldTotalMaxHPListener(this);
    }

    public void UnsetEntity()
    {
        if (_entity != null && _entity.isEnabled)
        {
            _entity.RemoveBattleFinalStatHPListener(this);
            _entity.RemoveBattleCurHPListener(this);
            _entity.RemoveBattleUnitShieldTotalCurHPListener(this);
            _entity.RemoveBattleUnitShieldTotalMaxHPListener(this);
        }
        _entity = null;
    }

    public void OnBattleFinalStatHP(BattleEntity entity, ObscuredLong Value)
    {
        HealthPointComp.ChangeMaxHP(Value);
    }

    public void OnBattleCurHP(BattleEntity entity, ObscuredLong Value)
    {
        HealthPointComp.ChangeCurHP(Value);
    }

    public void OnBattleUnitShieldTotalMaxHP(BattleEntity entity, ObscuredLong Value)
    {
        HealthPointComp.ChangeMaxShieldHP(Value);
    }

    public void OnBattleUnitShieldTotalCurHP(BattleEntity entity, ObscuredLong Value)
    {
        HealthPointComp.ChangeCurShieldHP(Value);
    }
}
