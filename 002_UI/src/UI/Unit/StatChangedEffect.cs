/*
 * Shows one stat change as a type and value label. OnAnimationFinished raises EffectFinishedEvent
 * with the effect itself, so a listener such as StatChangedEffectLayer can drop it from its list.
 */
using FF.Events;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UI.Unit
{
    public class StatChangedEffect : MonoBehaviour
    {
        [System.Serializable]
        public class StatChangedEffectFinishedEvent : UnityEngine.Events.UnityEvent<StatChangedEffect> { }

        public Text Type;
        public Text Value;

        public Animator Animator;

        [SerializeField]
        public StatChangedEffectFinishedEvent EffectFinishedEvent;

        public void OnAnimationFinished()
        {
            EffectFinishedEvent.Invoke(this);
        }
    }
}
