/*
 * Displays one hashtag slot whose look is driven entirely by Animator triggers. Init(index,
 * hashtag) stores the slot index, writes the hashtag name and switches to Normal, while Init()
 * shows a placeholder name and the Unknown state. The two transitional animation states settle
 * into Normal or Hidden, either through the finish callbacks or the next time the row is enabled.
 * Clicking replace raises OpenReplaceHashtagPopupEvent with the stored index, so the listener
 * knows which slot was meant.
 */
using System;
using GameData.JsonObject;
using CodeStage.AntiCheat.ObscuredTypes;
using Sirenix.OdinInspector;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Meta;
using Utilities;
using Text = UnityEngine.UI.Text;

namespace UI.Unit
{
    [Obsolete]
    [DisallowMultipleComponent]
    public class HashtagRow : MonoBehaviour
    {
        public Text HashtagNameText;
        public Text HashtagDescText;
        public Text RequirePointText;
        public Text RemainRequirePointText;
        public AnimationButton ResetButton;
        public AnimationButton AddButton;
        public Animator Animator;
        public OpenReplaceHashtagPopupEvent OpenReplaceHashtagPopupEvent;
        private int _index;
        private GameData.JsonObject.Hashtag _hashtag;
        /// <summary>
        /// Remembered so OnEnable can restore the look; starts as Normal.
        /// </summary>
        private State _state = State.Normal;

        private void OnEnable()
        {
            // Re-sends the trigger for the stored state after the row is enabled again. A
            // transitional animation cut off by disabling jumps straight to its end state instead
            // of replaying.
            switch (this._state)
            {
                case State.AddNormalAnimation:
                    SetState(State.Normal);
                    break;
                case State.AddHiddenAnimation:
                    SetState(State.Hidden);
                    break;
                default:
                    SetState(this._state);
                    break;
            }
        }

        public GameData.JsonObject.Hashtag GetHashtag()
        {
            return this._hashtag;
        }
        
        public void SetHashtag(GameData.JsonObject.Hashtag hashtag)
        {
            this._hashtag = hashtag;
            this.HashtagNameText.text = hashtag.NameText;
            // The description is cleared here; only the name comes from the hashtag.
            string hashtagDescText = string.Empty;
            this.HashtagDescText.text = hashtagDescText;
        }

        public void Init()
        {
            this.HashtagNameText.text = "#?";
            this.SetState(State.Unknown);
        }

        public void Init(int hashtagIndex, GameData.JsonObject.Hashtag hashtag)
        {
            // Kept for OnClickReplceButton; Init() without a hashtag leaves it unchanged.
            this._index = hashtagIndex;
            this.SetHashtag(hashtag);
            SetState(State.Normal);
        }

        public void OnAddNormalAnimationFinishedEvent()
        {
            SetState(State.Normal);
        }

        public void OnAddHiddenAnimationFinishedEvent()
        {
            SetState(State.Hidden);
        }

        public void SetState(State state)
        {
            _state = state;
            // Every parameter is reset as a trigger first, so an earlier unconsumed trigger cannot
            // fire after the new one.
            var parameters = Animator.parameters;
            foreach (var parameter in parameters)
            {
                Animator.ResetTrigger(parameter.name);
            }
            
            switch (state)
            {
                case State.AddNormalAnimation:
                    Animator.SetTrigger("AddNormalAnimation");
                    break;
                case State.Normal:
                    Animator.SetTrigger("Normal");
                    break;
                case State.AddHiddenAnimation:
                    Animator.SetTrigger("AddHiddenAnimation");
                    break;
                case State.Hidden:
                    Animator.SetTrigger("Hidden");
                    break;
                case State.Add:
                    Animator.SetTrigger("Add");
                    break;
                case State.PendingAdd:
                    Animator.SetTrigger("PendingAdd");
                    break;
                case State.Empty:
                    Animator.SetTrigger("Empty");
                    break;
                // RequirePoint sends the Empty trigger, so the Animator cannot tell these two
                // states apart.
                case State.RequirePoint:
                    Animator.SetTrigger("Empty");
                    break;
                case State.Unknown:
                    Animator.SetTrigger("Unknown");
                    break;
            }
        }
        
        public void OnClickReplceButton()
        {
            this.OpenReplaceHashtagPopupEvent.Invoke(this._index);
        }
        
        public enum State
        {
            AddNormalAnimation,
            Normal,
            AddHiddenAnimation,
            Hidden,
            Add,
            PendingAdd,
            Empty,
            RequirePoint,
            Unknown,
        }
    }
}
