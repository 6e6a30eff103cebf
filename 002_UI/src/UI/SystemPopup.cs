/*
 * Manages modal message popups and scene popups stacked under PopupBase, along with a network-busy
 * indicator. Opening a popup adds it as the last child and moves the one beneath it to
 * PopupBaseBack, pushing it onto remainPopup. Closing destroys the top popup and brings the last
 * pushed one back. For example, opening A and then B leaves B in PopupBase and A on the stack;
 * closing B restores A. The black background is shown on open and hidden once PopupBase is empty.
 * Network status changes arrive through the listener registered in Initialize and removed in
 * OnDestroy.
 */
using System;
using System.Collections.Generic;
using Entitas;
using FF;
using GameEnums;
using FENVOLIA.Backend;
using UI;
using UI.Popup;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using System.Linq;
using Sirenix.Utilities;

namespace UI
{
    public partial class SystemPopup : MonoBehaviour, IStartAnyNetworkStatusListener
    {
		/// <summary>
		/// Holds the first instance that runs Initialize; later instances do not replace it.
		/// </summary>
		public static SystemPopup Instance;		
		Meta.PrefabAsset _popupPrefab;

		/// <summary>
		/// Popups moved behind the top one, in the order they were covered; the last one pushed is
		/// restored first.
		/// </summary>
		private Stack<Transform> remainPopup = new Stack<Transform>();

		public GameObject BgBlack;
		public Transform PopupBaseBack;
		public Transform PopupBase;
		public GameObject NetworkStatusConnecting;
		
		/// <summary>
		/// True while any popup is in front.
		/// </summary>
		public bool IsPopupOn=>PopupBase.childCount > 0;

        public void Initialize()
        {
	        if (Instance == null)
		        Instance = this;

	        // The message popup prefab is loaded once here, and Open depends on it, so Initialize
	        // has to run before Open.
	        _popupPrefab = Contexts.Meta.AssetService.LoadAssetPrefab("ui_new", "SceneUI/SystemPopup");
	        BgBlack.SetActive(false);
	        if (NetworkStatusConnecting)
	        {
		        NetworkStatusConnecting.SetActive(false);
	        }
	        
	        Contexts.Start.startNetworkStatusEntity.AddStartAnyNetworkStatusListener(this);
        }

        void OnDestroy()
        {
	        Contexts.Start.startNetworkStatusEntity.RemoveStartAnyNetworkStatusListener(this, true);
        }

        void PrevPopupToBack()
        {
            if (PopupBase.childCount <= 0) return;
            // The new popup is already the last child, so the one just before it is the popup
            // being covered. With a single popup there is nothing to move.
            int prevIndex = PopupBase.childCount - 2;
            if (prevIndex < 0) return;

            var prevTransform = PopupBase.GetChild(prevIndex);

            prevTransform.SetParent(PopupBaseBack, false);

            remainPopup.Push(prevTransform);
        }

        void PrevPopupToFront()
        {
	        if (remainPopup.Count <= 0) return;

	        var pop = remainPopup.Pop();

	        pop.SetParent(PopupBase, false);
        }

		public void Open( string title, string message, int buttonFlag, UnityAction listener = null, bool keepPopupOpen = false)
		{
			GameObject inst = _popupPrefab.CreateInst(PopupBase, false);

			var msgPopup = inst.GetComponent<MsgPopup>();

			msgPopup.SetTitleText(title);
			msgPopup.SetMessageText(message);
			msgPopup.SetButton(buttonFlag);

			// OK and Yes run the caller's listener. Unless keepPopupOpen is set, every button also
			// closes the top popup.
			msgPopup.AddButtonOnClickListener(MsgPopup.ButtonFlag.OK | MsgPopup.ButtonFlag.Yes, listener);
			if (!keepPopupOpen)
				msgPopup.AddButtonOnClickListener(
					MsgPopup.ButtonFlag.OK | MsgPopup.ButtonFlag.Yes | MsgPopup.ButtonFlag.No |
					MsgPopup.ButtonFlag.Cancel, ClosePopup);

			inst.transform.SetAsLastSibling();

			PrevPopupToBack();

			BgBlack.SetActive(true);
        }

        public void OpenSceneUIPopup(string popupName, params object[] _params)
        {
	        // Scene popups are loaded by name on every call; this local shadows the message prefab
	        // field. A missing asset opens nothing.
	        Meta.PrefabAsset _popupPrefab = Contexts.Meta.AssetService.LoadAssetPrefab("ui_new", $"SceneUI/{popupName}");
	        if (_popupPrefab == null)
		        return;

	        GameObject inst = _popupPrefab.CreateInst(PopupBase, false);

	        var popupBase = inst.GetComponent<UI.Popup.PopupBase>();
	        popupBase.Build(_params);
	        // The popup closes itself through this callback, which goes through the same stack
	        // handling as message popups.
	        popupBase.closeCallback = ClosePopup;
	        inst.transform.SetAsLastSibling();

	        PrevPopupToBack();

	        BgBlack.SetActive(true);
        }

		private void ClosePopup()
		{
			if (PopupBase.childCount == 0) return;
			
			int idxLast = PopupBase.childCount - 1;

			GameObject popup = PopupBase.GetChild(idxLast).gameObject;
			
			// Destroy happens later in the frame, so the popup is detached first. The child count
			// then drops at once for PrevPopupToFront and the background check below.
			popup.transform.SetParent(null);
			Destroy(popup);

			PrevPopupToFront();

			if (PopupBase.childCount <= 0)
			{
				BgBlack.SetActive(false);
			}
		}

		void SetShowNetworkStatusConnecting(bool active)
		{
			if (!NetworkStatusConnecting)
				return;
			
			NetworkStatusConnecting.SetActive(active);
			if (active)
			{
				// Localized된 text들의 내용을 한번씩 갱신해줌
				foreach (var text in NetworkStatusConnecting.GetComponentsInChildren<LocalizedText>())
					text.ForceUpdateText();
			}
		}

		public void OnStartAnyNetworkStatus(StartEntity entity, bool networking, bool networkBusy)
		{
			// The connecting indicator shows only while a request is both in progress and busy.
			SetShowNetworkStatusConnecting(networking && networkBusy);
		}
    }
}
