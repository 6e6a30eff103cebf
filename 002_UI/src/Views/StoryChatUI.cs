/*
 * Holds the story chat's buttons, popup, prefabs and panels for DialogueControl, and forwards taps
 * on the chat scroll view as an event unless a drag is in progress.
 */
using UI;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Views {
	[DisallowMultipleComponent]
	public class StoryChatUI : MonoBehaviour {
		public Button DialogNextButton;
		public Button DialogSkipButton;
		public Button TitleButton;

		public GameObject MsgPopupBG;
		public Button MsgPopupBGButton;
		public MsgPopup MsgPopup;

		public GameObject Loading;

		public GameObject NameTagLPrefab;
		public GameObject NameTagRPrefab;
		public GameObject DialogTextLPrefab;
		public GameObject DialogTextRPrefab;

		public GameObject ChattingPanel;

		public Text CaptionText;

		public UnityEvent ChatScrollViewTouchedEvent;

		/// <summary>
		/// True between begin and end of a drag, so letting go of a scroll does not count as a tap
		/// and advance the dialogue.
		/// </summary>
		bool _isDragging = false;

		public void OnChatScrollViewTouched()
        {
			if (_isDragging)
				return;

			ChatScrollViewTouchedEvent?.Invoke();
        }

		public void OnBeginDrag(BaseEventData eventData)
        {
			_isDragging = true;
        }

		public void OnEndDrag(BaseEventData eventData)
        {
			_isDragging = false;
        }
	}
}
