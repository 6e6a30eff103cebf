/*
 * Base for menu screens. Start subscribes the object to command-set events, wraps
 * _executableCommands in an ExecuteCommandSetEventHandler and raises StartEvent; OnDestroy
 * unsubscribes it. How a menu closes is left to subclasses. The Android back button and background
 * clicks both go through Close, and subclasses call TriggerCloseEvent to tell listeners which
 * instance closed.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System;
using System.Collections.Generic;
using Sirenix.OdinInspector;
using FF;
using FF.Events;
using Random = UnityEngine.Random;
using Entitas;
using DG.Tweening;

namespace UI
{
    public abstract class MenuUI : MonoBehaviour, IAndroidBackButtonControl, IExecuteCommandSetEventHandler
    {
        public bool IsDeactiveMailBox = true;
        public event EventHandler<CloseEventArgs> CloseEvent;
        public event EventHandler StartEvent;
        public bool IsUsingFullScreen;
        public bool PreventCloseOnTouchBG;
        public string ModalOpenSfxID = "UI_POPUP";
        public string ModalCloseSfxID = "UI_CLOSE";
        /// <summary>
        /// Subclasses add entries here, and the handler built in Start receives this dictionary
        /// when it is created.
        /// </summary>
        protected Dictionary<string, Command> _executableCommands = new Dictionary<string, Command>();
        private ExecuteCommandSetEventHandler _executeCommandSetEventHandler;

        public bool IsPlayingOpeningAnimation { get; protected set; }

        protected virtual void Start()
        {
            GameInst.EventManager.StartListening<IExecuteCommandSetEventHandler>(this.gameObject);
            _executeCommandSetEventHandler = new ExecuteCommandSetEventHandler(_executableCommands);
            StartEvent?.Invoke(this, EventArgs.Empty);
        }

        protected virtual void OnDestroy()
        {
            GameInst.EventManager.StopListening<IExecuteCommandSetEventHandler>(this.gameObject);
        }

        public abstract void Close();

        public virtual void PlayOpeningAnimation() { }

        public virtual void OnAndroidBackButton()
        {
            Close();
        }

        /// <summary>
        /// When PreventCloseOnTouchBG is set the click does nothing; otherwise it closes the menu
        /// the same way the back button does.
        /// </summary>
        public virtual void OnBackgroundClickedEvent(object sender, EventArgs args)
        {
            if (PreventCloseOnTouchBG)
            {
                return;
            }

            Close();
        }

        protected void TriggerCloseEvent()
        {
            // Listeners receive the Unity instance ID of this component, so they can tell which
            // menu instance closed.
            CloseEvent?.Invoke(this, new CloseEventArgs(GetInstanceID()));
        }

        /// <summary>
        /// Delegates to the handler created in Start, so it relies on Start having run before a
        /// command set arrives.
        /// </summary>
        public void OnExecuteCommandSetEvent(Queue<string> cmds)
        {
            _executeCommandSetEventHandler.OnExecuteCommandSetEvent(cmds);
        }
    }
}
