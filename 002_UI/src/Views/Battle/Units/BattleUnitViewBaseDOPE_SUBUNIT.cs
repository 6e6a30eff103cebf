namespace Views.Battle.Units
{
    /// <summary>
    /// Base of the DOPE subunit views: a subunit attacks when its parent sends SubUnitFire.
    /// </summary>
    public class BattleUnitViewBaseDOPE_SUBUNIT : BattleUnitView
    {
        public override void OnBattleEventUnitAnimCommand(BattleEntity unitE, GameEnums.UnitAnimCommand battleAction)
        {
            base.OnBattleEventUnitAnimCommand(unitE, battleAction);
            if (battleAction == GameEnums.UnitAnimCommand.SubUnitFire)
            {
                bodyAnimator.SetTrigger("attack");
                ApplyAtkMotionSpeed();
            }
        }
    }
}
