/*
 * Base for one step of a tutorial chain of MonoBehaviours. A subclass's Proceed starts its work
 * and later calls TriggerProceedNextTutorialSectionEvent. The base handler then deactivates this
 * section and asks the subclass for the next one through GetNextTutorialSection. It activates and
 * starts that section, or raises LastSectionFinishedEvent when there is none. Failures go out
 * through AbortedEvent with the caller's file and line, and Init must run first because it sets
 * the toolkit and resets every event.
 */
using System;
using Entitas;
using GameEnums;
using UnityEngine;
using UnityEngine.Events;
using UI;

namespace FF.Tutorial.TutorialSections
{
    public abstract class TutorialSection : MonoBehaviour
    {
        protected ITutorialToolkit _toolkit;
        protected IEventBus _eventBus;

        /// <summary>
        /// Candidate next sections; subclasses choose by index, often the first entry.
        /// </summary>
        public System.Collections.Generic.List<TutorialSection> NextTutorialSections;
        public event EventHandler NextSectionStartedEvent;
        public event EventHandler ProceedNextTutorialSectionEvent;
        public event EventHandler LastSectionFinishedEvent;
        public event EventHandler<CALTAVIA.Tutorial.TutorialSectionComponent.AbortedEventArgs> AbortedEvent;

        public virtual void Init(ITutorialToolkit toolkit)
        {
            _toolkit = toolkit;
            _eventBus = _toolkit.GetEventBus();

            // Each event is cleared first, so subscribers from an earlier Init are dropped; the
            // empty handlers let these events be invoked without a null check.
            NextSectionStartedEvent = null;
            NextSectionStartedEvent += (sender, args) => { };

            ProceedNextTutorialSectionEvent = null;
            ProceedNextTutorialSectionEvent += OnProceedNextTutorialSectionEvent;

            // AbortedEvent gets no default handler, so TriggerAbortedEvent needs a subscriber
            // added after Init.
            AbortedEvent = null;

            LastSectionFinishedEvent = null;
            LastSectionFinishedEvent += (sender, args) => { };
        }

        protected void TriggerProceedNextTutorialSectionEvent(object sender, EventArgs args)
        {
            // The given sender and args are ignored; this section and EventArgs.Empty are always
            // passed.
            ProceedNextTutorialSectionEvent(this, EventArgs.Empty);
        }

        /// <summary>
        /// The attributes fill filePath and lineNumber with the caller's source file and line, so
        /// callers pass only the reason.
        /// </summary>
        protected void TriggerAbortedEvent(string reason,
            [System.Runtime.CompilerServices.CallerFilePath] string filePath = "",
            [System.Runtime.CompilerServices.CallerLineNumber] int lineNumber = 0)
        {
            AbortedEvent(this, new CALTAVIA.Tutorial.TutorialSectionComponent.AbortedEventArgs()
            {
                Reason = reason,
                FilePath = filePath,
                LineNumber = lineNumber
            });
        }

        void OnProceedNextTutorialSectionEvent(object sender, EventArgs args)
        {
            UnityEngine.Debug.Log("进入OnProceedNextTutorialSectionEvent方法 ++++");

            // Deactivating the GameObject also stops any coroutines still running on it.
            gameObject.SetActive(false);

            var nextSection = GetNextTutorialSection();
            if (nextSection == null)
            {
                LastSectionFinishedEvent(this, EventArgs.Empty);
                return;
            }

            // The next section is activated before its Proceed, because Unity cannot start a
            // coroutine on an inactive GameObject.
            nextSection.gameObject.SetActive(true);

            UnityEngine.Debug.Log("调用Proceed方法 ++++");


            nextSection.Proceed();


            // Raised only after the next section's Proceed returns, so any sections it proceeds
            // through synchronously have already run.
            NextSectionStartedEvent?.Invoke(this, EventArgs.Empty);
            
            
        }

        public abstract void Proceed();
        protected abstract TutorialSection GetNextTutorialSection();

        /// <summary>
        /// Finishes in its first step without waiting a frame; on failure the callback still
        /// receives default(T) before the abort is raised.
        /// </summary>
        protected System.Collections.IEnumerator GetComponentAsync<T>(string targetPath, System.Action<T> callback) where T : MonoBehaviour
        {
            var targetTransform = _toolkit.GetUIRoot().transform.Find(targetPath);
            if (targetTransform == null)
            {
                callback(default(T));
                TriggerAbortedEvent("Failed to find object. Check below path.\n" + targetPath);
                yield break;
            }

            var targetComponent = targetTransform.GetComponent<T>();
            if (targetComponent == null)
            {
                callback(default(T));
                TriggerAbortedEvent("Cannot find BoutiqueInventory component. Check below path.\n" + targetPath);
                yield break;
            }
            callback(targetComponent);
        }

        protected T GetComponent<T>(string targetPath) where T : MonoBehaviour
        {
            // FindGameObject has already raised the abort for a missing path, so here only a
            // missing component aborts.
            GameObject targetObject = FindGameObject(targetPath);
            if (targetObject == null)
                return default(T);

            var targetComponent = targetObject.GetComponent<T>();
            if (targetComponent == null)
            {
                TriggerAbortedEvent("Cannot find BoutiqueInventory component. Check below path.\n" + targetPath);
                return default(T);
            }

            return targetComponent;
        }

        protected GameObject FindGameObject(string targetPath)
        {
            var targetTransform = _toolkit.GetUIRoot().transform.Find(targetPath);
            if (targetTransform == null)
            {
                TriggerAbortedEvent("Cannot find BoutiqueInventory component. Check below path.\n" + targetPath);
                return null;
            }

            return targetTransform.gameObject;
        }

        /// <summary>
        /// Both result callbacks close the same loading UI key and pass the result on unchanged, so
        /// the caller handles either outcome in one place.
        /// </summary>
        protected void ReceiveOneTimeReward(string otrID, Action<FF.Res.FuncResWithAddValuRes> callback)
        {
            UIOpener.OpenLoadingUI("oneTimeReward/takeReward");
            Contexts.World.CallTakeOneTimeReward(otrID, 
                res =>
                {
                    UIOpener.CloseLoadingUI("oneTimeReward/takeReward");
                    callback(res);
                },
                res =>
                {
                    UIOpener.CloseLoadingUI("oneTimeReward/takeReward");
                    callback(res);
                });
        }
    }
}
