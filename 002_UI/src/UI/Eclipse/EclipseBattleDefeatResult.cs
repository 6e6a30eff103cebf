/*
 * Eclipse defeat result screen: it reuses the shared defeat-result base, tags it with the Eclipse
 * battle name, and on Home opens the loading UI after the base handling.
 */
using FF;
using FENVOLIA.Backend;
using UI.ButtonComponents;
using UI.IconSlotGrids;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using Sound;

namespace UI.Eclipse
{
    public class EclipseBattleDefeatResult : BattleDefeatResultBase
    {
        #region UI VIEW EVENTS
        protected override void Awake()
        {
            base.Awake();
            _battleName = "EclipseBattle";
        }

        public override void OnHomeButtonClicked()
        {
            base.OnHomeButtonClicked();

            UIOpener.OpenLoadingUI( "Eclipse/EclipseBattleDefeatResult" );
        }
        #endregion
    }
}
