using FF;

namespace UI.Field
{
    /// <summary>
    /// Result window after a lost main field battle (BattleUIBase.ShowDefeatResult opens it). Its home button confirms
    /// the defeat (MainBattleDefeatConfirmSystem: Defeat to End, which reports the loss) and closes the window, which
    /// tells the battle scene that the battle is finished at the UI, as the victory window does.
    /// </summary>
    public sealed class FieldBattleDefeatResult : BattleDefeatResultBase
    {
        protected override void Awake()
        {
            base.Awake();
            _battleName = "MainBattle";
        }

        public override void OnHomeButtonClicked()
        {
            if (!Contexts.BattleManager(_battleName).btlMgrStateEntity.isBtlMgrStateDefeat) return;

            Contexts.Input.CreateEntity().isFFInputMainBattleDefeatConfirm = true;
            Close();
            GameInst.EventManager.TriggerEvent<IDungeonFinishedEventHandler>(
                (handler, data) => handler.OnDungeonFinishedEvent(_battleName));
        }
    }
}
