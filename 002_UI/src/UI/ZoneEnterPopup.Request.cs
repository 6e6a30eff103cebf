using FF;

namespace UI
{
    /// <summary>
    /// Sends "field/startBattle" for the zone. The popup listens for the idle battle's teardown
    /// first: OnStartFieldBattleRes starts the main battle, which tears the idle battle down, and
    /// OnBtlMgrEventAnyIdleBattleTeardowned then switches to the field battle.
    /// </summary>
    public partial class ZoneEnterPopup
    {
        void StartFieldBattle2(int zone)
        {
            Contexts.BattleManager("IdleBattle").btlMgrListenerUIEntity.AddBtlMgrEventAnyIdleBattleTeardownedListener(this);

            var param = new FF.Param.FieldStartBattle() { zoneToTry = zone };
            Contexts.Start.Server.CallSeqNoAPI("field/startBattle", param, OnStartFieldBattleRes);
        }
    }
}
