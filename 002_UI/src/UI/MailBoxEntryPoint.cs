using System.Collections.Generic;
using FENVOLIA.Backend;
using DG.Tweening;
using FF;
using FF.Res;
using static FF.GameInst;
using FF.Common;
using FF.Events;
using GameEnums;
using Sirenix.OdinInspector;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

namespace UI {
    public partial class MailBoxEntryPoint : MonoBehaviour, IValuBoardEventHandler {

        public GameObject panel;
        public ButtonComponents.BaseButton AnimationButton;

        [SerializeField] private Badge.BadgeDot mailboxBadgeDot;

        bool _initialized = false;

        void Start() {
            this.AnimationButton.onClick.AddListener(OnClick);
            panel.SetActive(IsRequiredTutorialFinished());
            EventManager.StartListening<IValuBoardEventHandler>(this.gameObject);
        }

        /// <summary>
        /// The mailbox panel is shown only after this tutorial is done. Touch events before then
        /// leave it unchanged.
        /// </summary>
        bool IsRequiredTutorialFinished() {
            return Contexts.World.IsTutoDone("TUT_002");
        }

        void OnDestroy() {
            EventManager.StopListening<IValuBoardEventHandler>(this.gameObject);
        }

        void IValuBoardEventHandler.DisableTouch() {
            if(!IsRequiredTutorialFinished()) return;
            panel.SetActive(false);
        }
        void IValuBoardEventHandler.EnableTouch() {
            if(!IsRequiredTutorialFinished()) return;
            panel.SetActive(true);
        }

        /// <summary>
        /// The badge dot is optional, so this does nothing when it is unassigned.
        /// </summary>
        void IValuBoardEventHandler.SetMailboxBadgeUpdateDisabled(bool disabled) {
            if(mailboxBadgeDot) {
                mailboxBadgeDot.SetTempUpdateDisabled(disabled);
            }
        }

        /// <summary>
        /// These handler members are not used by the mailbox button and are left empty.
        /// </summary>
        public void ShowValu(List<string> valuTypes) {}
        public void ShowValu(List<EValuBoardCurrencyType> listValuTypes) {}
        public void EnableTouchInModal() {}
        public void DisableTouchInModal() {}
    }
}
