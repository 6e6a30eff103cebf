/*
 * Takes over the enter button of the party management window or the zone entry popup and uses the
 * derived checks to decide whether to advance or to show Subsection. Proceed hides Subsection and
 * advances at once when IsReadyToProceed is false. Otherwise a coroutine waits for one of the two
 * windows, mutes the enter button's inspector-set listeners and adds its own. Closing the window,
 * or pressing edit party in the popup, removes these hooks and starts the wait again. Whenever the
 * section proceeds, ProceedNextTutorialSectionEventHandler runs the stored undo action so the
 * button works normally again.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UI;
using UI.ButtonComponents;
using UI.ManageParty;
using UnityEngine;
using UnityEngine.Events;

namespace FF.Tutorial.TutorialSections
{
    public abstract class ReactiveProposeSection : TutorialSection
    {
        public GameObject Subsection;

        /// <summary>
        /// Undo action for the window currently hooked: it detaches this class's handlers and turns
        /// the persistent listeners back on. It is null before the first hook and after the proceed
        /// handler has run it.
        /// </summary>
        private Action _unhookEnterButton;

        protected abstract bool IsReadyToProceed();

        protected abstract bool IsConditionSatisfied();

        public override void Proceed()
        {
            Subsection.SetActive(false);
            StartCoroutine(ProceedAsync());
        }

        private IEnumerator ProceedAsync()
        {
            if (!IsReadyToProceed())
            {
                TriggerProceedNextTutorialSectionEvent(this, EventArgs.Empty);
                yield break;
            }

            while (true)
            {
                // The first check waits one frame, so a restart from a close handler does not test
                // a window in the same frame that it closes.
                yield return null;

                if (_toolkit.GetBattleSceneUI().IsWindowOfTypeVisible<ManageParty>())
                {
                    var target = GetTargetMenuUI<ManageParty>();
                    var enterButton = target.EnterButton.GetComponentInChildren<BaseButton>();

                    void OnEnterButtonClick()
                    {
                        // Each handler detaches itself first, so a single click is handled only
                        // once.
                        enterButton.onClick.RemoveListener(OnEnterButtonClick);
                        target.CloseEvent -= OnClose;
                        TurnOnPersistentBaseButtonClickEventListener(enterButton);
                        
                        if (IsConditionSatisfied())
                        {
                            TriggerProceedNextTutorialSectionEvent(this, EventArgs.Empty);
                            // This listener is already removed and the persistent listeners are
                            // back on, so Invoke replays the click through the window's own
                            // listeners without re-entering this handler.
                            enterButton.onClick.Invoke();
                        }
                        else
                        {
                            // Condition not met: the enter action is not replayed and Subsection
                            // is shown. The proceed subscription stays until the section advances.
                            Subsection.SetActive(true);
                        }
                    }

                    void OnClose(object sender, CloseEventArgs args)
                    {
                        target.CloseEvent -= OnClose;

                        TurnOnPersistentBaseButtonClickEventListener(enterButton);
                        enterButton.onClick.RemoveListener(OnEnterButtonClick);
                        // Unsubscribed before the restart, because the restarted coroutine
                        // subscribes again when it hooks the next window.
                        ProceedNextTutorialSectionEvent -= ProceedNextTutorialSectionEventHandler;

                        StartCoroutine(ProceedAsync());
                    }

                    // With the persistent listeners muted, a click reaches only runtime listeners
                    // such as OnEnterButtonClick, so the window's configured action waits for the
                    // condition check.
                    TurnOffPersistentBaseButtonClickEventListener(enterButton);
                    enterButton.onClick.AddListener(OnEnterButtonClick);

                    // Lets a proceed raised elsewhere, such as from the skip button, restore this
                    // button.
                    ProceedNextTutorialSectionEvent += ProceedNextTutorialSectionEventHandler;

                    target.CloseEvent += OnClose;
                    _unhookEnterButton = () =>
                    {
                        target.CloseEvent -= OnClose;
                        TurnOnPersistentBaseButtonClickEventListener(enterButton);
                        enterButton.onClick.RemoveListener(OnEnterButtonClick);
                    };
                    break;
                }
                if (_toolkit.GetBattleSceneUI().IsWindowOfTypeVisible<ZoneEnterPopup>())
                {
                    var target = GetTargetMenuUI<ZoneEnterPopup>();
                    var enterButton = target.EnterButton.GetComponentInChildren<BaseButton>();

                    void OnPopupEnterButtonClick()
                    {
                        enterButton.onClick.RemoveListener(OnPopupEnterButtonClick);
                        target.CloseEvent -= OnPopupClose;
                        target.EditPartyButton.onClick.RemoveListener(OnEditPartyButtonClick);
                        TurnOnPersistentBaseButtonClickEventListener(enterButton);

                        // In the popup the enter click never advances the section; it only
                        // restores the button and shows Subsection.
                        Subsection.SetActive(true);
                    }

                    void RestartProceed()
                    {
                        target.CloseEvent -= OnPopupClose;
                        target.EditPartyButton.onClick.RemoveListener(OnEditPartyButtonClick);

                        TurnOnPersistentBaseButtonClickEventListener(enterButton);
                        enterButton.onClick.RemoveListener(OnPopupEnterButtonClick);
                        ProceedNextTutorialSectionEvent -= ProceedNextTutorialSectionEventHandler;

                        StartCoroutine(ProceedAsync());
                    }

                    void OnPopupClose(object sender, CloseEventArgs args)
                    {
                        RestartProceed();
                    }

                    void OnEditPartyButtonClick()
                    {
                        target.EditPartyButton.onClick.RemoveListener(OnEditPartyButtonClick);

                        RestartProceed();
                    }

                    TurnOffPersistentBaseButtonClickEventListener(enterButton);
                    enterButton.onClick.AddListener(OnPopupEnterButtonClick);

                    ProceedNextTutorialSectionEvent += ProceedNextTutorialSectionEventHandler;

                    target.CloseEvent += OnPopupClose;
                    _unhookEnterButton = () =>
                    {
                        target.CloseEvent -= OnPopupClose;
                        target.EditPartyButton.onClick.RemoveListener(OnEditPartyButtonClick);
                        TurnOnPersistentBaseButtonClickEventListener(enterButton);
                        enterButton.onClick.RemoveListener(OnPopupEnterButtonClick);
                    };

                    // Edit party also restarts the wait, which lets the coroutine pick up the
                    // party management window once it becomes visible.
                    target.EditPartyButton.onClick.AddListener(OnEditPartyButtonClick);
                    break;
                }

                yield return null;
            }
        }

        /// <summary>
        /// Returns units from the WorldUnitGuid group that are not members and whose family matches
        /// no member's family. Example: with members of families A and B, a non-member of family A
        /// is dropped and a unit of family C is kept.
        /// </summary>
        protected IEnumerable<WorldEntity> GetCandidateUnitEntities(IEnumerable<int> memberEids)
        {
            var unitEs = _toolkit.GetWorldContext().GetGroup(WorldMatcher.WorldUnitGuid).GetEntities();
            var memberEs = memberEids.Select(item => _toolkit.GetWorldContext().GetEntityWithId(item));

            return unitEs.Where(item => !memberEids.Contains(item.id.Value)).Where(item => memberEs.Where(memberE => memberE.worldGDUnit.GDUnit.Family == item.worldGDUnit.GDUnit.Family).Count() == 0);
        }

        /// <summary>
        /// Walks the menu stack in enumeration order and returns T from the first active object
        /// that carries it, or default(T) when none does.
        /// </summary>
        private T GetTargetMenuUI<T>() where T : T1MenuUI
        {
            foreach (var item in _toolkit.GetBattleSceneUI().GetMenuUIStack())
            {
                if (item.activeInHierarchy)
                {
                    var type = item.GetComponent<T>();
                    if (type != null) return type;
                }
            }

            return default(T);
        }

        /// <summary>
        /// Turns every inspector-set listener back on by index. Listeners added with AddListener
        /// are not persistent and are not affected.
        /// </summary>
        private static void TurnOnPersistentBaseButtonClickEventListener(BaseButton enterButton)
        {
            for (var i = 0; i < enterButton.onClick.GetPersistentEventCount(); ++i)
            {
                enterButton.onClick.SetPersistentListenerState(i, UnityEventCallState.EditorAndRuntime);
            }
        }

        /// <summary>
        /// Counterpart of the method above: it turns each persistent listener Off.
        /// </summary>
        private static void TurnOffPersistentBaseButtonClickEventListener(BaseButton button)
        {
            for (var i = 0; i < button.onClick.GetPersistentEventCount(); ++i)
            {
                button.onClick.SetPersistentListenerState(i, UnityEventCallState.Off);
            }
        }

        protected override TutorialSection GetNextTutorialSection()
        {
            return null;
        }

        // Skip button click event
        public void OnClickNextButton()
        {
            TriggerProceedNextTutorialSectionEvent(this, EventArgs.Empty);
        }

        /// <summary>
        /// Removes itself on first call, acting as a one-shot subscription, and gives the hooked
        /// window's buttons back their own listeners (a skip leaves them as they were).
        /// </summary>
        private void ProceedNextTutorialSectionEventHandler(object sender, EventArgs args)
        {
            ProceedNextTutorialSectionEvent -= ProceedNextTutorialSectionEventHandler;
            _unhookEnterButton?.Invoke();
            _unhookEnterButton = null;
        }
    }
}
