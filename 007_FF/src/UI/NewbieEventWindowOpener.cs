/*
 * Opens the newbie event window once, for the shop CRM named by ShopCrmID. Awake registers a shop
 * CRM listener. Start destroys the object if that CRM has already started and otherwise disables
 * the component. A CRM change re-enables it, and Update then waits until no covering UI, map
 * animation, tutorial, guide or pending account level-up is in the way before opening the window
 * and destroying itself.
 */
using static FF.Res.Shop;
using UnityEngine;

namespace UI
{
    public class NewbieEventWindowOpener : MonoBehaviour, IWorldShopAnyCRMListener
    {
        public string ShopCrmID;
        public FF.Tutorial.TutorialHost TutorialHost;
        public FF.Guide.GuideHost GuideHost;

        private MainLobby.ProgressMapManager _progressMapManager;
        public AccountLevelUpDetector AccountLevelUpDetector;

        /// <summary>
        /// Any shop CRM change enables the component, whichever CRM changed; the ID is not checked
        /// here.
        /// </summary>
        public void OnWorldShopAnyCRM(WorldEntity entity, CRM value)
        {
            enabled = true;
        }

        #region #Action

        private void Update()
        {
            if (UIBattle.Instance.IsAnyBaseCoveringUIOpen())
            {
                return;
            }

            if (this._progressMapManager.IsAutoGoToNext ||
                this._progressMapManager.IsPlayingAnimation)
            {
                return;
            }

            if (this.TutorialHost.IsStartedTutorialPlayerExist)
            {
                return;
            }

            if (this.GuideHost.IsPlayingGuideExists())
            {
                return;
            }

            if (this.AccountLevelUpDetector.IsReadyToLevelUp())
            {
                return;
            }

            this.OpenAboutEventWindow();
            
            Destroy(gameObject);
        }

        private void OpenAboutEventWindow()
        {
            // The window is initialised with ShopCrmID in the open callback.
            FF.UIOpener.OpenMenuUI("ui_event", "NewbieEventWindow", go => go.GetComponent<NewbieEventWindow>().Init(this.ShopCrmID));
        }

        private void Start()
        {
            this._progressMapManager = UIBattle.Instance.GetProgressMapManager;

            if (Contexts.World.IsShopCRMStarted(this.ShopCrmID))
            {
                // Destroy takes effect at the end of the frame, so the lines below still run.
                Destroy(gameObject);
            }

            // The listener added in Awake stays registered while disabled, so a CRM change can
            // re-enable this.
            enabled = false;
        }

        private void Awake()
        {
            Contexts.World.worldListenerUIEntity.AddWorldShopAnyCRMListener(this);
        }

        private void OnDestroy()
        {
            // The has-check keeps removal on destroy safe even if the listener list is already
            // gone.
            if (Contexts.World.worldListenerUIEntity.hasWorldShopAnyCRMListener) Contexts.World.worldListenerUIEntity.RemoveWorldShopAnyCRMListener(this);
        }

        #endregion
    }
}
