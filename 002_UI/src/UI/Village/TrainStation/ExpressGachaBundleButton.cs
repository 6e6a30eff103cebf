/*
 * Drives the bundle button's animator by state. Each change resets every animator parameter as a
 * trigger, then sets the trigger named after the enum value, so the animator needs triggers named
 * None, Skip, Begin, Progress and End. On enable, the last state other than None is replayed.
 */
using UnityEngine;

namespace UI.Village.TrainStation
{
    public class ExpressGachaBundleButton : MonoBehaviour
    {
        [SerializeField]
        private Animator Animator;

        public enum State
        {
            None,
            Skip,
            Begin,
            Progress,
            End
        }

        private State _state;

        public void BundleButtonState(State state)
        {
            _state = state;
            
            foreach (var trigger in Animator.parameters)
            {
                Animator.ResetTrigger(trigger.name);
            }
            
            Animator.SetTrigger(_state.ToString());
        }

        private void OnEnable()
        {
            if (_state != State.None)
            {
                BundleButtonState(_state);    
            }
        }
    }
}
