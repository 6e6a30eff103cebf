/*
 * An Animator-driven button that keeps a Normal, Pressed or Disabled state from pointer events and
 * sends a matching Animator trigger on each state change. On click it plays a sound and invokes
 * OnClick. Interactable is the public switch between Normal and Disabled, and OnEnable re-sends
 * the trigger when the object is enabled again. A cooldown in unscaled time drops clicks that come
 * too soon after the last fired one.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;

namespace UI
{
    [RequireComponent(typeof(Animator))]
    [DisallowMultipleComponent]
    public class AnimationButton : MonoBehaviour
        , IPointerClickHandler
        , IPointerExitHandler
        , IPointerDownHandler
        , IPointerUpHandler
    {
        /// <summary>
        /// Setting it asks for Normal or Disabled. If the state already matches, SetState does
        /// nothing, and setting true while Pressed ends the press.
        /// </summary>
        public bool Interactable
        {
            get
            {
                return _interactable;
            }
            set
            {
                _interactable = value;
                SetState(_interactable ? State.Normal : State.Disabled);
            }
        }

        private Animator _animator;
        public bool Touchable;
        private bool _interactable = true;
        
        [Header("입력 간격을 조절하고 싶은 경우")] [Range(0f,1f)]
        public float blockThreshold;
        /// <summary>
        /// Seconds left before another click may fire. It counts down in Update and grows by
        /// blockThreshold after each fired click.
        /// </summary>
        private float _blockingThreshold;

        private bool _initialized;

        public bool MuteSfx;

        public virtual void Awake()
        {
            _animator = GetComponent<Animator>();
        }

        void Update()
        {
            if (_blockingThreshold > 0)
            {
                // Unscaled time keeps the cooldown running while Time.timeScale is 0.
                _blockingThreshold -= Time.unscaledDeltaTime;
            }
        }

        void OnEnable()
        {
            if (_animator == null)
            {
                return;
            }
            
            // The first enable after Awake only marks the button initialized. Later enables fall
            // through and re-send the trigger for the current interactable setting.
            if (!_initialized)
            {
                _initialized = true;
                return;
            }

            if (_interactable)
            {
                // Forced because _state may already equal the target, and without the force
                // SetState would return before sending the trigger again.
                SetState(State.Normal, true);
            }
            else
            {
                SetState(State.Disabled, true);
            }
        }

        private void SetState(State state, bool bForce = false)
        {
            if (_state == state && !bForce)
            {
                return;
            }

            _state = state;
            
            // All three triggers are cleared first, so a trigger set earlier and not yet consumed
            // by the Animator cannot fire after the new one.
            _animator.ResetTrigger("Disabled");
            _animator.ResetTrigger("Normal");
            _animator.ResetTrigger("Pressed");
            
            switch (_state)
            {
                case State.Disabled:
                    _animator.SetTrigger("Disabled");
                    break;
                case State.Normal:
                    _animator.SetTrigger("Normal");
                    break;
                case State.Pressed:
                    _animator.SetTrigger("Pressed");
                    break;
            }
        }

        public void OnPointerClick(PointerEventData eventData)
        {
            // A Disabled button keeps its state and fires only when Touchable is set, still
            // subject to the cooldown and the sound.
            if (_state == State.Disabled)
            {
                if (Touchable)
                {
                    TriggerClickEvent();
                }
            }
            else
            {
                SetState(State.Normal);
                TriggerClickEvent();
            }
        }

        void TriggerClickEvent()
        {
            if (_blockingThreshold > 0)
            {
                return;
            }

            if (!MuteSfx)
            {
                PlayClickSFX();
            }

            OnClick.Invoke();
            // Added rather than assigned because the value here is at most zero: a leftover -0.01
            // with blockThreshold 0.3 gives 0.29 seconds of blocking. With blockThreshold 0, no
            // click is ever blocked.
            _blockingThreshold += blockThreshold;
        }

        protected virtual void PlayClickSFX()
        {
            Controllers.AudioController.PlaySFX(_buttonClickSfxID);
        }

        public void OnPointerExit(PointerEventData eventData)
        {
            if (_state == State.Disabled)
            {
                return;
            }

            OnPointerUp();
        }

        public void OnPointerDown(PointerEventData eventData)
        {
            if (_state == State.Disabled)
            {
                return;
            }

            SetState(State.Pressed);
        }

        public void OnPointerUp(PointerEventData eventData)
        {
            if (_state == State.Disabled)
            {
                return;
            }

            OnPointerUp();
        }

        /// <summary>
        /// Only a Pressed button returns to Normal, so an up or exit without a prior down changes
        /// nothing.
        /// </summary>
        void OnPointerUp()
        {
            if (_state != State.Pressed)
            {
                return;
            }

            SetState(State.Normal);
        }

        private string _buttonClickSfxID = "UI_COMMON_BUTTON_CLICK";
        public void SetSfxID(string strSfxClipID)
        {
            // An empty ID is ignored, and the current clip ID stays.
            if(strSfxClipID != string.Empty)
            _buttonClickSfxID = strSfxClipID;
        }

        public UnityEvent OnClick;

        private State _state;
        enum State
        {
            Normal = 0,
            Pressed = 1,
            Disabled = 2
        }
    }
}
