/*
 * The base defeat screen: it plays the lose sound, shows one of two defeat images, and reveals the
 * button panel after two real-time seconds. Home, the Android back button and background clicks
 * all take the same path, which moves the named battle manager from Defeat to End and raises the
 * dungeon-finished event. Retry instead queues a restart request on that battle manager and closes
 * the popup.
 */
using FF;
using System.Collections;
using UI.Field;
using UnityEngine;

namespace UI
{
    public class BattleDefeatResultBase : T2MenuUI
    {
        public GameObject buttonPanel;

        public GameObject defeatImgOrg;
        public GameObject defeatImgChina;
        
		protected string _battleName;
        
        protected virtual void Awake()
        {
            // The toggle only runs when both images are assigned, and it leaves exactly one of
            // them active.
            if (defeatImgOrg && defeatImgChina)
            {
                bool isChina = Contexts.Meta.LocalConfigService.LocalConfig.feature.publish.tordenix;
                
                isChina = true;
                
                defeatImgOrg.SetActive(!isChina);
                defeatImgChina.SetActive(isChina);
            }

            Controllers.AudioController.PlaySFX("UI_LOSE");

            StartCoroutine(AnimationFinished());
        }
       
        /// <summary>
        /// The wait uses real time, so it still completes when Time.timeScale is zero.
        /// </summary>
        private IEnumerator AnimationFinished()
        {
            // Animation 재생되는 중 배경 봐야 함.
            yield return new WaitForSecondsRealtime(2f);
            buttonPanel.SetActive(true);
        }
        
        public virtual void OnHomeButtonClicked()
        {
            // Without a battle name there is no battle manager to address, so the click does
            // nothing.
            if (string.IsNullOrEmpty(_battleName))
            {
                return;
            }
            
			BattleManagerEntity btlMgrE = Contexts.BattleManager(_battleName).btlMgrStateEntity;
			// The transition is requested only while the state entity is in the defeat state.
			if (!btlMgrE.isBtlMgrStateDefeat)
			{
				return;
			}
			btlMgrE.ReplaceBtlMgrStateTransition(GameEnums.BattleState.Defeat, GameEnums.BattleState.End, 1.5f);
            GameInst.EventManager.TriggerEvent<IDungeonFinishedEventHandler>(
				(handler, data) => handler.OnDungeonFinishedEvent(_battleName));
        }

        public virtual void OnRetryButtonClicked()
        {
            if (string.IsNullOrEmpty(_battleName))
            {
                return;
            }
            
			// Restart is requested through a new entity that carries the proxy component with the
			// user-command reason, not by changing the state entity directly.
			var btlMgrE = Contexts.BattleManager(_battleName).CreateEntity();
			btlMgrE.ReplaceBtlMgrProxyRestart(new BtlMgr.Proxy.RestartReason(BtlMgr.Proxy.RestartReason.ReasonT.UserCommandIssue));
			Close();
        }

        public override void OnAndroidBackButton()
        {
            OnHomeButtonClicked();
        }

        public override void OnBackgroundClickedEvent(object sender, System.EventArgs args)
        {
            OnHomeButtonClicked();
        } // OnBackgroundClickedEvent
    }

}
