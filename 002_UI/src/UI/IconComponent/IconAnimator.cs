/*
 * Drives an icon's Animator and a pooled equip effect. PlayEquipAnimation clears every trigger
 * before setting the named one, so an earlier trigger cannot fire in its place. The effect is kept
 * in _equipFX and goes back to SPAPool in four cases: when a new one replaces it, when its own
 * finished event fires, when the object is re-enabled and when it is destroyed. OnPlayEquipFXEvent
 * and OnEquipAnimationFinishedEvent are not called within this class.
 */
using UnityEngine;
using UnityEngine.Events;
using UI.Asset;

namespace UI.IconComponent
{
    public class IconAnimator : MonoBehaviour
    {
        public Animator Animator;
        private ObjectFromSPA _equipFX;
        /// <summary>
        /// Set only in Start. Unity runs OnEnable before Start, so this flag lets OnEnable skip the
        /// first enable and act only on later re-enables.
        /// </summary>
        protected bool _isInitialized = false;
        public UnityEvent EquipAnimationFinishedEvent;

        public void Start()
        {
            _isInitialized = true;
            Animator.enabled = true;
        }

        public void PlayEquipAnimation(string aniName)
        {
            Animator.enabled = true;
            // ResetTrigger is called for every parameter, whatever its type, so no trigger stays
            // pending.
            foreach (var param in Animator.parameters)
                Animator.ResetTrigger(param.name);

            Animator.SetTrigger(aniName);
        }

        public void OnPlayEquipFXEvent()
        {
            if (_equipFX != null)
                ReturnEquipFX(ref _equipFX);

            _equipFX = GetEquipFX();

            // The listener returns the effect when its animation ends. ReturnEquipFX removes all
            // listeners before pooling, so a reused instance does not keep this callback.
            _equipFX.GetComponent<AnimationFinishedEventListener>().AnimationFinisehdEvent.AddListener(() =>
            {
                ReturnEquipFX(ref _equipFX);
            });
        }

        public void OnEquipAnimationFinishedEvent()
        {
            EquipAnimationFinishedEvent.Invoke();
        }

        private void OnEnable()
        {
            if (!_isInitialized)
                return;

            if (_equipFX != null)
                ReturnEquipFX(ref _equipFX);

            // On a re-enable, any effect still held is returned first and the animator is sent
            // back to the "Idle" trigger.
            PlayEquipAnimation("Idle");
        }

        private void OnDestroy()
        {
            if(_equipFX != null)
                ReturnEquipFX(ref _equipFX);
        }

        private void ReturnEquipFX(ref ObjectFromSPA equipFX)
        {
            equipFX.GetComponent<AnimationFinishedEventListener>().AnimationFinisehdEvent.RemoveAllListeners();
            SPAPool.Return(ref equipFX);
        }

        private ObjectFromSPA GetEquipFX()
        {
            var fx = SPAPool.GetUI("ui_unitdetailinfo", "FX_Equip", transform, false);
            fx.gameObject.SetActive(true);
            return fx;
        }
    }
}
