/*
 * Stack of open menus kept in a shared list. Add parents a menu under the menu base, activates it
 * and subscribes to its close event; Remove undoes this by instance ID. Each change raises the
 * base class's stack-changed event. Its handler recalculates idle battle visibility, touch state,
 * the main canvas, the world map title, which menus stay active, and where the background sits.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using static FF.GameInst;
using FF.Events;
using UI.Tooltip;
using UI.ButtonComponents;
using ui;
using System;

namespace UI {
	public class M2MenuUIStack : UIStack {
		public event EventHandler MainBaseCanvasEnabledEvent;

		List<MenuUI> _stack;

		Canvas _mainBaseCanvas;
		Transform _menuWinBase;

		UIBackground _uiBackground;

		MainTabToggleBar _mainTabToggleBar;
		public M2MenuUIStack(List<MenuUI> stack, Canvas mainBaseCanvas, Transform menuWinBase, UIBackground uiBackground, MainTabToggleBar mainTabToggleBar) {
			_stack = stack;

			_mainBaseCanvas = mainBaseCanvas;
			_menuWinBase = menuWinBase;
			_uiBackground = uiBackground;
			_mainTabToggleBar = mainTabToggleBar;

			StackChangedEvent += OnStackChangedEvent;
			uiBackground.ClickedEvent += OnUIBackgroundClickedEvent;
			// An empty handler is attached so that the Invoke in the stack handler never runs on a
			// null delegate.
			MainBaseCanvasEnabledEvent += (sender, args) => { };
		}

		void OnUIBackgroundClickedEvent(object sender, EventArgs e) {
			// Background clicks go only to the topmost menu; with an empty stack nothing happens.
			MenuUI menuUI = _stack.LastOrDefault();
			if (menuUI == null)
				return;

			menuUI.OnBackgroundClickedEvent(sender, e);
		}

		public override void Add(GameObject go) {
			var menu = go.GetComponent<MenuUI>();

			menu.transform.SetParent(_menuWinBase, false);
			menu.transform.SetAsLastSibling();

			menu.gameObject.SetActive(true);

			_stack.Add(menu);
			menu.CloseEvent += OnCloseEvent;

			TriggerStackChangedEvent(this, EventArgs.Empty);
		}
		public void OnCloseEvent(object sender, CloseEventArgs args) {
			Remove(args.InstanceID);
		}
		public override void Remove(int instanceID) {
			// Unknown IDs return early, so a repeated close does not raise the event twice.
			int i = _stack.FindIndex(item => item.GetInstanceID() == instanceID);
			if (i < 0) {
				return;
			}
			var obj = _stack[i];

			obj.gameObject.SetActive(false);
			obj.transform.SetParent(null, false);

			_stack.RemoveAt(i);
			obj.CloseEvent -= OnCloseEvent;

			TriggerStackChangedEvent(this, EventArgs.Empty);
		}

		void OnStackChangedEvent(object sender, EventArgs args) {
			var deactivateMailbox = IsDeactivateMailBox();
			var useFullScreen = IsUsingFullScreen();

			if (deactivateMailbox || useFullScreen) {
				// Either flag being true implies a non-empty stack, so LastOrDefault below returns
				// a menu.
				FF.GameInst.EventManager.TriggerEvent<IBattleViewEventHandler>((handler, data) => { handler.HideIdleBattle(); });
				FF.GameInst.EventManager.TriggerEvent<IValuBoardEventHandler>((handler, data) => { handler.DisableTouch(); });

				if (IsBattleUI(_stack.LastOrDefault().gameObject)) {
					FF.GameInst.EventManager.TriggerEvent<IValuBoardEventHandler>((handler, data) => { handler.DisableTouchInModal(); });
				}
			}

			bool showIdleBattle = !useFullScreen && _mainTabToggleBar.IsMainToggleSelected();
			if (showIdleBattle) {
				FF.GameInst.EventManager.TriggerEvent<IBattleViewEventHandler>((handler, data) => { handler.ShowIdleBattle(); });
			}

			bool showMain = !useFullScreen;

			// The event fires only when the canvas goes from disabled to enabled.
			if (!_mainBaseCanvas.enabled && showMain) {
				MainBaseCanvasEnabledEvent.Invoke(this, EventArgs.Empty);
			}

			_mainBaseCanvas.enabled = showMain;
			_mainBaseCanvas.GetComponent<CanvasGroup>().blocksRaycasts = showMain;

			FF.GameInst.EventManager.TriggerEvent<Events.IWorldMapEventHandler>((worldMapEventHandler, data) => worldMapEventHandler.ShowTitle(_stack.Count == 0));

			bool useFull = false;

			// Walks from the top down, keeping menus active up to and including the first
			// full-screen one and hiding all below it. For example, with [A, B full-screen, C]
			// from bottom to top, C and B stay active and A is hidden.
			for (int i = _stack.Count - 1 ; i >= 0 ; i--) {	// 스택에 대한 전체화면을 사용하게 되면 스택 전체를 보여줘서는 안됨.
				var menuUI = _stack[i];
				menuUI.gameObject.SetActive(!useFull);
				if (!useFull) {
					useFull = menuUI.IsUsingFullScreen;
				}
			}

			UpdateBackground();
		}

		void UpdateBackground() {
			MenuUI menuUI = _stack.LastOrDefault();
			// The background is hidden when the stack is empty or the top menu is a battle UI, and
			// also when the top menu uses full screen.
			if (menuUI == null || IsBattleUI(menuUI.gameObject)) {
				_uiBackground.transform.SetAsFirstSibling();
				_uiBackground.gameObject.SetActive(false);
				return;
			}

			_uiBackground.gameObject.SetActive(!menuUI.IsUsingFullScreen);
			if (menuUI.IsUsingFullScreen) return;

			// Moving the background to the end first and then the menu keeps the menu drawn over
			// the background when they share a parent.
			_uiBackground.transform.SetAsLastSibling();
			menuUI.transform.SetAsLastSibling();
		}

		static bool IsBattleUI(GameObject go) {
			return go.GetComponent<BattleUIBase>() != null;
		}

		bool IsDeactivateMailBox() {	// 우편함 버튼을 비활성 해야 하는지 확인
			bool isNeed = false;
			foreach (MenuUI menuUI in _stack) {
				if (menuUI.IsDeactiveMailBox) {
					isNeed = true;
					break;
				}
			}
			return isNeed;
		}

		bool IsUsingFullScreen() {
			bool isNeed = false;
			foreach (MenuUI menuUI in _stack) {
				if (menuUI.IsUsingFullScreen) {
					isNeed = true;
					break;
				}
			}
			return isNeed;
		}

		public override IEnumerator<GameObject> GetEnumerator() {
			return _stack.Select(item => item.gameObject).GetEnumerator();
		}
	}
}
