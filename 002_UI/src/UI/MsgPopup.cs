/*
 * Drives a general message popup whose buttons are chosen by a bit mask. Awake fills any
 * unassigned panel or text reference by searching child objects by name, then takes each button
 * component from its panel. The later setters work only through those references. Callers set the
 * visible buttons with SetButton, then text, sound and click listeners per flag. They can also
 * raise the canvas order or block the Android back button.
 */
using FENVOLIA.Backend;
using UI.ButtonComponents;
using FF;
using FF.Events;
using FF.Types;
using FF.Types.Valu;
using GameData.JsonObject;
using Sirenix.OdinInspector;
using Sirenix.Utilities;
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Text = UnityEngine.UI.Text;
using Random = UnityEngine.Random;

namespace UI
{
    public class MsgPopup : T2MenuUI
    {
        /// <summary>
        /// Each flag is a separate bit, so flags combine with |: OK | Cancel is 0x09. The retry
        /// panel has no flag.
        /// </summary>
        public class ButtonFlag
        {
            public static int OK = 0x01;
            public static int Yes = 0x02;
            public static int No = 0x04;
            public static int Cancel = 0x08;
            public static int Purchase = 0x10;
        }

        public GameObject _titlePanel;
        public LocalizedText _titleText;
        public LocalizedText _messageText;
        public GameObject _okButtonPanel;
        public GameObject _cancelButtonPanel;
        public GameObject _yesButtonPanel;
        public GameObject _noButtonPanel;
        public GameObject _purchaseButtonPanel;
        public GameObject _retryButtonPanel;

        private BaseButton _okButton;
        private BaseButton _cancelButton;
        public BaseButton _yesButton;
        private BaseButton _noButton;
        private AnimationButton _purchaseButton;

        private bool _preventAndroidBackButtonClose;

        protected void Awake()
        {
            // 예전에 찍힌 MsgPopupFG.prefab를 사용하던 곳이 있다. (SG, RLG) 거기서는 맨위에 프리팹의 디자인이 수정되지 않고, 이벤트(Awake()) 도 실행이 안되면서 null이 되는 것들이 있다.
            // Awake 시에만 한번 체크해서 추가해준다.
            if (!_titlePanel)
            {
                _titlePanel = gameObject.FindDeepChild("TitlePanel");
                // The title text is searched only together with a missing title panel. When the
                // panel is assigned, the title text field is kept as it is.
                _titleText = gameObject.FindDeepChild("TitleText")?.GetComponent<LocalizedText>();
            }

            if (!_messageText)
            {
                _messageText = gameObject.FindDeepChild("MessageText")?.GetComponent<LocalizedText>();
            }

            if (!_okButtonPanel)
            {
                _okButtonPanel = gameObject.FindDeepChild("OKButtonPanel");
            }

            if (!_cancelButtonPanel)
            {
                _cancelButtonPanel = gameObject.FindDeepChild("CancelButtonPanel");
            }

            if (!_yesButtonPanel)
            {
                _yesButtonPanel = gameObject.FindDeepChild("YesButtonPanel");
            }

            if (!_noButtonPanel)
            {
                _noButtonPanel = gameObject.FindDeepChild("NoButtonPanel");
            }

            if (!_purchaseButtonPanel)
            {
                _purchaseButtonPanel = gameObject.FindDeepChild("PurchaseButtonPanel");
            }

            if (!_retryButtonPanel)
            {
                _retryButtonPanel = gameObject.FindDeepChild("RetryButtonPanel");
            }

            // These are re-read from the panels on every Awake, which overwrites any value set on
            // the public _yesButton field.
            _okButton = _okButtonPanel?.GetComponentInChildren<BaseButton>();
            _cancelButton = _cancelButtonPanel?.GetComponentInChildren<BaseButton>();
            _yesButton = _yesButtonPanel?.GetComponentInChildren<BaseButton>();
            _noButton = _noButtonPanel?.GetComponentInChildren<BaseButton>();
            _purchaseButton = _purchaseButtonPanel?.GetComponentInChildren<AnimationButton>();
        }

        /// <summary>
        /// Every panel is set, not only the flagged ones: a flag of 0x06 shows Yes and No and hides
        /// OK, Cancel and Purchase. A flag of 0 hides all of them.
        /// </summary>
        public void SetButton(int buttonFlag)
        {
            _okButtonPanel?.SetActive((buttonFlag & ButtonFlag.OK) == ButtonFlag.OK);
            _cancelButtonPanel?.SetActive((buttonFlag & ButtonFlag.Cancel) == ButtonFlag.Cancel);
            _yesButtonPanel?.SetActive((buttonFlag & ButtonFlag.Yes) == ButtonFlag.Yes);
            _noButtonPanel?.SetActive((buttonFlag & ButtonFlag.No) == ButtonFlag.No);
            _purchaseButtonPanel?.SetActive((buttonFlag & ButtonFlag.Purchase) == ButtonFlag.Purchase);
        }

        /// <summary>
        /// Only the OK and Yes bits are read. When both are set, both buttons get the same
        /// localized text, and other bits are ignored.
        /// </summary>
        public void SetButtonText(int buttonFlag, string textID)
        {
            if ((buttonFlag & ButtonFlag.OK) == ButtonFlag.OK)
            {
                _okButton.GetComponentInChildren<Text>().text = Contexts.Meta.TextService.Get(textID);
            }

            if ((buttonFlag & ButtonFlag.Yes) == ButtonFlag.Yes)
            {
                _yesButton.GetComponentInChildren<Text>().text = Contexts.Meta.TextService.Get(textID);
            }
        }

        /// <summary>
        /// The else-if chain applies the sound only to the first matching button, in the order OK,
        /// Cancel, Yes, No, Purchase. A flag of 0x06 changes Yes and leaves No untouched. The
        /// purchase button takes its sound through SetSfxID instead of ClickSfxID.
        /// </summary>
        public void SetButtonSfx(int nButtonType, string strSfxClipID)
        {
            AnimationButton kPurchaseButton = null;

            if ((nButtonType & ButtonFlag.OK) == ButtonFlag.OK)
            {
                _okButton.ClickSfxID = strSfxClipID;
            }
            else if ((nButtonType & ButtonFlag.Cancel) == ButtonFlag.Cancel)
            {
                _cancelButton.ClickSfxID = strSfxClipID;
            }
            else if ((nButtonType & ButtonFlag.Yes) == ButtonFlag.Yes)
            {
                _yesButton.ClickSfxID = strSfxClipID;
            }
            else if ((nButtonType & ButtonFlag.No) == ButtonFlag.No)
            {
                _noButton.ClickSfxID = strSfxClipID;
            }
            else if ((nButtonType & ButtonFlag.Purchase) == ButtonFlag.Purchase)
            {
                kPurchaseButton = _purchaseButton;
            }

            if (kPurchaseButton != null)
            {
                kPurchaseButton.SetSfxID(strSfxClipID);
            }
        }

        /// <summary>
        /// Unlike SetButtonSfx, every flagged button gets the listener. Listeners accumulate across
        /// calls until ClearButtonOnClickListeners runs.
        /// </summary>
        public void AddButtonOnClickListener(int buttonFlag, UnityEngine.Events.UnityAction listener)
        {
            if ((buttonFlag & ButtonFlag.OK) == ButtonFlag.OK && listener != null)
            {
                _okButton.onClick.AddListener(listener);
            }
            if ((buttonFlag & ButtonFlag.Cancel) == ButtonFlag.Cancel)
            {
                _cancelButton.onClick.AddListener(listener);
            }
            if ((buttonFlag & ButtonFlag.Yes) == ButtonFlag.Yes)
            {
                _yesButton.onClick.AddListener(listener);
            }
            if ((buttonFlag & ButtonFlag.No) == ButtonFlag.No)
            {
                _noButton.onClick.AddListener(listener);
            }
            if ((buttonFlag & ButtonFlag.Purchase) == ButtonFlag.Purchase)
            {
                AddButtonOnClickListener(_purchaseButton, listener);
            }
        }

        /// <summary>
        /// The purchase button is an AnimationButton, whose click event is OnClick instead of
        /// onClick, so it is handled separately.
        /// </summary>
        private void AddButtonOnClickListener(AnimationButton button, UnityEngine.Events.UnityAction listener)
        {
            if (listener != null)
            {
                button.OnClick.AddListener(listener);
            }
        }

        /// <summary>
        /// Each button passes Unity's bool test first, so references that Awake could not resolve
        /// are skipped.
        /// </summary>
        public void ClearButtonOnClickListeners()
        {
            if (_okButton)
            {
                _okButton.onClick.RemoveAllListeners();
            }
            if (_cancelButton)
            {
                _cancelButton.onClick.RemoveAllListeners();
            }
            if (_yesButton)
            {
                _yesButton.onClick.RemoveAllListeners();
            }
            if (_noButton)
            {
                _noButton.onClick.RemoveAllListeners();
            }
            if (_purchaseButton)
            {
                _purchaseButton.OnClick.RemoveAllListeners();
            }
        }

        public void SetTitleText(String title)
        {
            // Without a title panel nothing is set. An empty title hides the panel, but the text
            // is still assigned.
            if (_titlePanel == null)
            {
                return;
            }

            _titlePanel.SetActive(title.Length > 0);
            _titleText.SetText(title);
        }

        /// <summary>
        /// Passes a text ID with format values to LocalizedText. The other overload passes a single
        /// string.
        /// </summary>
        public void SetMessageText(string textID, params object[] values)
        {
            if (_messageText == null)
            {
                return;
            }

            _messageText.SetText(textID, values);
        }

        public void SetMessageText(string message)
        {
            if (_messageText == null)
            {
                return;
            }

            _messageText.SetText(message);
        }

        public void SetMinimHW(float width, float height)
        {
            // The size can only grow, because each axis keeps the larger of the current and
            // requested values. Example: current 400×200 and request 300×250 give 400×250.
            var rectTransform = (RectTransform)transform;
            rectTransform.sizeDelta = Vector2.Max(rectTransform.sizeDelta, new Vector2(width, height));
        }

        /// <summary>
        /// A Canvas is added when one is missing. overrideSorting lets sortingOrder apply to this
        /// popup by itself instead of following the parent canvas.
        /// </summary>
        public void SetCanvasOrderTo(int order)
        {
            var canvas = GetComponent<Canvas>();
            if (!canvas)
                canvas = gameObject.AddComponent<Canvas>();
            canvas.overrideSorting = true;
            canvas.sortingOrder = order;
        }

        /// <summary>
        /// Nothing in this class resets the flag, so once it is set the back button stays ignored
        /// for this instance.
        /// </summary>
        public void SetPreventAndroidBackButtonClose()
        {
            _preventAndroidBackButtonClose = true;
        }

        public override void OnAndroidBackButton()
        {
            if (_preventAndroidBackButtonClose)
            {
                return;
            }

            Close();
        }

        /// <summary>
        /// Needs a MsgPopup component on the given object. It forwards to SetButtonSfx, so the same
        /// first-match rule applies.
        /// </summary>
        public static void SetButtonSfxFromMsgPopupGameObject(GameObject kMsgPopupGameObject, int nButtonType, string strSfxClipID)
        {
            kMsgPopupGameObject.GetComponent<MsgPopup>().SetButtonSfx(nButtonType, strSfxClipID);
        }

        /// <summary>
        /// A null or empty ID leaves the existing open or close sound unchanged.
        /// </summary>
        public static void SetPopupOpenCloseSfx(GameObject kMsgPopupGameObject, string strOpenSfxClipID, string strCloseSfxClipID)
        {
            MsgPopup kMsgPopup = kMsgPopupGameObject.GetComponent<MsgPopup>();

            if (!string.IsNullOrEmpty(strOpenSfxClipID))
            {
                kMsgPopup.ModalOpenSfxID = strOpenSfxClipID;
            }

            if (!string.IsNullOrEmpty(strCloseSfxClipID))
            {
                kMsgPopup.ModalCloseSfxID = strCloseSfxClipID;
            }
        }
    }
}
