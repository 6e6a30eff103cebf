/*
 * Plays dialogue lines in a chat panel, advancing on a touch or after a per-line timer, and sets
 * the animator's "Next" trigger once the list runs out so the state machine moves on.
 * BeginDialogue resets a cursor to -1 and UpdateChattingPanel steps it forward. Each step appends
 * a text bubble, adds a name tag only when speaker or side changes, dims older entries and lights
 * chat icons on tagged units. Update runs the timers. In tutorial-skip mode dialogue is ignored
 * and a touch skips the story; the skip button reaches the same SkipStory through a confirm popup.
 */
using System;
using System.Collections.Generic;
using UI;
using UnityEngine;
using UnityEngine.UI;
using Views.Story;

namespace Views {
	[DisallowMultipleComponent]
	public class DialogueControl : MonoBehaviour {
		StoryChatUI _storyChatUI;
		Button _dialogNextButton;
		Image _dialogNextImage;
		Button _dialogSkipButton;
		/// <summary>
		/// Seconds after SetupTutoSkip before the next arrow reappears and the next button accepts
		/// touches again.
		/// </summary>
		const float SKIP_TUTO_DELAY = 10f;
		/// <summary>
		/// While true, BeginDialogue and auto-advance do nothing and touches go to SkipStory
		/// instead; each OnEnable clears it.
		/// </summary>
		bool _skipTutoMode = false;
		float _skipTutoDelayLeft;

		Animator _animator;
		List<StoryDialogue> _dialogues;
		/// <summary>
		/// Index of the line on screen; -1 means no line shown yet or dialogue ended, which also
		/// keeps Update from auto-advancing.
		/// </summary>
		int _currIdx;
		bool _autoNextOn;
		float _autoNextTimeLeft;
		/// <summary>
		/// Together with _lastCharOnLeft, remembers the last name tag created, so consecutive lines
		/// from one speaker on one side share a single tag.
		/// </summary>
		string _lastNameTextID;
		bool _lastCharOnLeft;

		#region Unity

		void Awake() {
			
		}

		/// <summary>
		/// Handlers added here are removed in OnDisable, so enabling again does not stack them; the
		/// next button and a tap on the scroll view both lead to OnDialogueTouched.
		/// </summary>
		void OnEnable() {
			_storyChatUI = GetComponentInChildren<StoryChatUI>(true);
			_storyChatUI.MsgPopupBGButton.onClick.AddListener(OnMsgPopupBGTouched);
			_storyChatUI.CaptionText.text = "";

			_dialogNextButton = _storyChatUI.DialogNextButton;
			_dialogNextImage = _dialogNextButton.GetComponentInChildren<Image>();
			_dialogNextImage.gameObject.SetActive(false);
			_dialogNextButton.onClick.AddListener(OnDialogueTouched);

			_dialogSkipButton = _storyChatUI.DialogSkipButton;
			_dialogSkipButton.onClick.AddListener(OnSkipTouched);

			_storyChatUI.ChatScrollViewTouchedEvent.AddListener(OnDialogueTouched);

			_skipTutoMode = false;
		}

		void OnDisable() {
			_storyChatUI.MsgPopupBGButton.onClick.RemoveListener(OnMsgPopupBGTouched);
			_dialogNextButton.onClick.RemoveListener(OnDialogueTouched);
			_dialogSkipButton.onClick.RemoveListener(OnSkipTouched);
			_storyChatUI.ChatScrollViewTouchedEvent.RemoveListener(OnDialogueTouched);
		}
		#endregion

		/// <summary>
		/// Hides the arrow and skip button and disables the next button, then starts the countdown
		/// that Update uses to turn the arrow and button back on.
		/// </summary>
		public void SetupTutoSkip() {
			if (_dialogNextImage) {
				_dialogNextImage.gameObject.SetActive(false);
				_dialogNextButton.interactable = false;
			}

			if (_dialogSkipButton) {
				_dialogSkipButton.gameObject.SetActive(false);
			}

			_skipTutoMode = true;
			_skipTutoDelayLeft = SKIP_TUTO_DELAY;
		}

		public void ShowEndingLoading() {
			if (_storyChatUI.Loading) {
				_storyChatUI.Loading.SetActive(true);
			}
		}

		/// <summary>
		/// Clears the cursor and the last-speaker memory, then shows the first line at once through
		/// UpdateChattingPanel.
		/// </summary>
		public void BeginDialogue (List<StoryDialogue> dialogues, Animator animator) {
			if (_skipTutoMode) {
				return;
			}

			if (dialogues == null || dialogues.Count == 0) {
				animator.SetTrigger("Next");
			}
			_animator = animator;
			_dialogues = dialogues;
			_currIdx = -1;
			_autoNextOn = false;
			_autoNextTimeLeft = 0;
			_lastNameTextID = null;
			_lastCharOnLeft = false;

			_dialogNextButton.interactable = true;

			_storyChatUI.CaptionText.text = "";

			UpdateChattingPanel();
		}

		/// <summary>
		/// Name tags and bubbles are new instances of the left or right prefab under ChattingPanel,
		/// so the panel gains a child for each line shown.
		/// </summary>
		ChatNameTag GetChatNameTag(bool onLeft) {
			var prefabAsset = new Meta.PrefabAsset(onLeft ? _storyChatUI.NameTagLPrefab : _storyChatUI.NameTagRPrefab, null);
			var obj = prefabAsset.CreateInst(_storyChatUI.ChattingPanel.transform, false);
			return obj.GetComponent<ChatNameTag>();
		}

		ChatText GetChatText(bool onLeft) {
			var prefabAsset = new Meta.PrefabAsset(onLeft ? _storyChatUI.DialogTextLPrefab : _storyChatUI.DialogTextRPrefab, null);
			var obj = prefabAsset.CreateInst(_storyChatUI.ChattingPanel.transform, false);
			return obj.GetComponent<ChatText>();
		}

		/// <summary>
		/// Steps the cursor by one; while a line remains it sets auto or click advancing, adds the
		/// line's panel entries and chat icons, and otherwise sets Next, clears all dialogue state
		/// and disables the next button.
		/// </summary>
		void UpdateChattingPanel() {
			if (_dialogues == null) {
				return;
			}

			_currIdx++;

			if (_currIdx < _dialogues.Count) {
				// 진행할 대사가 있을 경우
				var dialogue = _dialogues[_currIdx];
				
				// 자동 진행 여부
				_autoNextOn = dialogue.AutoNextTime > 0;
				// For example AutoNextTime 2.5 disables the button and hides the arrow, and Update
				// advances about 2.5 seconds later.
				if (_autoNextOn) {
					// 자동 진행
					// 초기화
					_autoNextTimeLeft = dialogue.AutoNextTime;
					_dialogNextButton.interactable = false;
					_dialogNextImage.gameObject.SetActive(false);
				} else {
					// 클릭 진행
					_dialogNextButton.interactable = true;
					_dialogNextImage.gameObject.SetActive(true);
				}
				
				_storyChatUI.ChattingPanel.SetActive(true);

				// A line lacking either its name or its text ID adds nothing to the panel but
				// still sets the advance mode and chat icons.
				if (!string.IsNullOrWhiteSpace(dialogue.NameTextID) && !string.IsNullOrWhiteSpace(dialogue.DialogTextID)) {

					// 이름 갱신
					if (_lastNameTextID != dialogue.NameTextID || _lastCharOnLeft != dialogue.CharOnLeft) {

						var chatNameTag = GetChatNameTag(dialogue.CharOnLeft);
						chatNameTag.Init();
						chatNameTag.Init(dialogue);
						chatNameTag.transform.SetParent(_storyChatUI.ChattingPanel.transform);
						_lastNameTextID = dialogue.NameTextID;
						_lastCharOnLeft = dialogue.CharOnLeft;
					}

					// fadeout 준비시키기
					var chatConfig = StoryChatConfig.GetStatic();
					// Existing children are dimmed before the new bubble is added, so the newest
					// entry is never dimmed; with the default settings an entry goes 1.0, 0.8,
					// 0.6, 0.4 and stays at 0.4.
					if (chatConfig.TurnOnFadeOut) {
						foreach (Transform t in _storyChatUI.ChattingPanel.transform) {
							var cg = t.GetComponent<CanvasGroup>();
							if (cg) {
								var alpha = cg.alpha;
								if (alpha > chatConfig.MinFadeAlpha) {
									alpha -= chatConfig.FadeAlphaStep;
									cg.alpha = Math.Max(chatConfig.MinFadeAlpha, alpha);
								}
							}
						}
					}
					var chatText = GetChatText(dialogue.CharOnLeft);
					chatText.Init(dialogue);
					chatText.transform.SetParent(_storyChatUI.ChattingPanel.transform);

					// 텍스트 출력
					_storyChatUI.CaptionText.text = Contexts.GameData.GameData.GetTextResolve(dialogue.DialogTextID);
				}

				// 그림 출력
				ShowChatIconForTag(null);
				// Clearing every icon first means only the units that match this line's tag show
				// one.
				ShowChatIconForTag(dialogue.ChatIconTag);
			} else {
				// 종료 처리
				_animator.SetTrigger("Next");
				_storyChatUI.CaptionText.text = "";
				_animator = null;
				_dialogues = null;
				_currIdx = -1;
				_autoNextOn = false;
				_autoNextTimeLeft = 0;
				_dialogNextButton.interactable = false;
				_dialogNextImage.gameObject.SetActive(false);
				ShowChatIconForTag(null);
			}
		}

		/// <summary>
		/// Turns every story unit's chat icon off, then on for the units StoryController returns
		/// for the tag; a null or empty tag only clears them.
		/// </summary>
		void ShowChatIconForTag(string tag) {
			var storyController = base.GetComponent<StoryController>();
			foreach (var unit in storyController.UnitSpineControls) {
				if (unit) {
					unit.GetComponent<UnitInStory>().SetChatIcon(false);
				}
			}

			if (string.IsNullOrEmpty(tag)) {
				return;
			}

			var ctrls = storyController.GetUnitSpineCtrlsForTag(tag);
			foreach (var ctrl in ctrls) {
				ctrl.GetComponent<UnitInStory>().SetChatIcon(true);
			}
		}

		/// <summary>
		/// In skip mode only counts the delay down and re-enables the arrow and button on the frame
		/// it crosses zero; otherwise, during an auto line, counts down and advances when time is
		/// up.
		/// </summary>
		void Update() {
			if (_skipTutoMode) {
				if (_skipTutoDelayLeft > 0) {
					_skipTutoDelayLeft -= Time.deltaTime;
					if (_skipTutoDelayLeft <= 0) {
						if (_dialogNextImage) {
							_dialogNextImage.gameObject.SetActive(true);
							_dialogNextButton.interactable = true;
						}
					}
				}
				return;
			}

			if (_currIdx >= 0 && _autoNextOn) {
				// 다이얼로그 진행 중 & 자동진행임
				if (_autoNextTimeLeft > 0) {
					_autoNextTimeLeft -= Time.deltaTime;
				}
				
				// An auto line advances on the first frame its remaining time reaches zero or
				// less.
				if (_autoNextTimeLeft <= 0) {
					// 자동진행 시간이 도달함
					UpdateChattingPanel();
				}
			}
		}

		/// <summary>
		/// Touches do nothing during an auto line, since the timer owns advancing then.
		/// </summary>
		public void OnDialogueTouched() {
			if (_skipTutoMode) {
				SkipStory();
			} else if (!_autoNextOn) {
				//  자동진행 아님 -> 다음으로 진행
				UpdateChattingPanel();
			}
		}

		/// <summary>
		/// An auto-finish story is ended through StoryController; a tutorial battle shows the
		/// loading overlay, moves combat to Victory and flags the battle as story-skipped. The
		/// animator is disabled only in these two cases, so no further dialogue states run; any
		/// other story is left untouched.
		/// </summary>
		void SkipStory() {
			var player = FF.GameInst.StoryPlayer;
			var finished = false;
			if (player.IsPlayingStoryAutoFinish()) {
				var storyCtrl = GetComponent<StoryController>();
				if (storyCtrl == null) {
					return;
				}

				storyCtrl.FinishStory(true);
				finished = true;
			} else if (player.IsPlayingStoryTutoBattle()) {
				ShowEndingLoading();
				var btlMgrName = FF.GameInst.BattleRoot.GetActiveBattleName();
				if (!string.IsNullOrEmpty(btlMgrName)) {
					var btlMgr = Contexts.BattleManager(btlMgrName);
					var btlMgrState = btlMgr.btlMgrStateEntity;
					if (btlMgrState.isBtlMgrStateCombat) {
						// Only a battle in Combat is moved to Victory; the skip flag below is set
						// whatever the state.
						btlMgrState.ReplaceBtlMgrStateTransition (GameEnums.BattleState.Combat, GameEnums.BattleState.Victory, 0);
					}

					var ctxt = Contexts.BattleManager (btlMgrName);
					if (ctxt.isBtlMgrState) {
						ctxt.btlMgrStateEntity.isBtlMgrStorySkipped = true;
					}
				}
				finished = true;
			}

			if (finished) {
				var animator = GetComponent<Animator>();
				animator.enabled = false;
			}
		}

		/// <summary>
		/// Clearing the button listeners lets the next opening of the popup start without the old
		/// ones, then the popup and its background are hidden and the close sound plays.
		/// </summary>
		void CloseSkipPopup() {
			var msgPopup = _storyChatUI.MsgPopup;
			var msgPopupBg = _storyChatUI.MsgPopupBG;
			msgPopup.ClearButtonOnClickListeners();
			msgPopup.gameObject.SetActive(false);
			msgPopupBg.SetActive(false);
			Controllers.AudioController.PlaySFX(msgPopup.ModalCloseSfxID, false);
		}

		void OnSkipTouched() {
			var msgPopup = _storyChatUI.MsgPopup;
			var msgPopupBg = _storyChatUI.MsgPopupBG;
			msgPopup.CloseEvent += (object sender, UI.CloseEventArgs args) => {
				CloseSkipPopup();
			};
			msgPopup.SetTitleText("STORY_SKIP_POPUP_TITLE");
			msgPopup.SetMessageText("STORY_SKIP_POPUP_MSG");
			msgPopup.SetButton(MsgPopup.ButtonFlag.OK | MsgPopup.ButtonFlag.Cancel);
			msgPopup.gameObject.SetActive(true);
			msgPopup.OpenModal();
			msgPopup.SetButtonText(MsgPopup.ButtonFlag.OK, "BTN_SKIP");
			msgPopupBg.SetActive(true);
			// Cancel only closes; OK closes the popup first and then skips.
			msgPopup.AddButtonOnClickListener(MsgPopup.ButtonFlag.Cancel, CloseSkipPopup);
			msgPopup.AddButtonOnClickListener(MsgPopup.ButtonFlag.OK, () => {
				CloseSkipPopup();
				SkipStory();
			});
		}

		/// <summary>
		/// A tap on the background closes the popup only while it is open.
		/// </summary>
		void OnMsgPopupBGTouched() {
			var msgPopup = _storyChatUI.MsgPopup;
			if (msgPopup && msgPopup.isActiveAndEnabled) {
				CloseSkipPopup();
			}
		}
	}
}
