using System;
using System.Collections.Generic;
using UnityEngine;

namespace UI.Unit
{
    /// <summary>
    /// Parents stat-change effects under itself and tracks them until each reports it is finished.
    /// It also counts LifeTime down in unscaled time and raises LifeTimeEndedEvent once per Init.
    /// </summary>
    public class StatChangedEffectLayer : MonoBehaviour
    {
        public event EventHandler LifeTimeEndedEvent;

        public float LifeTime;
        private float _remainTime;

        public List<StatChangedEffect> _effects;

        private void ClearEffects()
        {
            if (_effects == null)
            {
                return;
            }

            // Runs backwards because each Invoke reaches OnEffectFinishedEvent, which removes that
            // effect from _effects while the loop is still running.
            for (int i = _effects.Count - 1; i >= 0; i--)
            {
                StatChangedEffect effect = _effects[i];
                effect.EffectFinishedEvent.Invoke(effect);
            }

            _effects.Clear();
        }

        public void Init()
        {
            _remainTime = LifeTime;
            // Drops every earlier subscriber and adds an empty handler, so Update can raise the
            // event without a null check; subscribers have to be added after Init.
            LifeTimeEndedEvent = null;
            LifeTimeEndedEvent += ((object sender, EventArgs args) => { });

            if (_effects == null)
            {
                _effects = new List<StatChangedEffect>();
                return;
            }

            ClearEffects();
        }

        public void OnEffectFinishedEvent(StatChangedEffect effect)
        {
            _effects.Remove(effect);

            effect.EffectFinishedEvent.RemoveListener(OnEffectFinishedEvent);
        }

        public void AddEffect(StatChangedEffect effect)
        {
            effect.EffectFinishedEvent.AddListener(OnEffectFinishedEvent);

            _effects.Add(effect);

            effect.gameObject.transform.SetParent(transform, false);
        }


        private void Update()
        {
            if (_remainTime > 0)
            {
                _remainTime -= Time.unscaledDeltaTime;

                // Fires once: resetting to 0 stops the countdown until the next Init. With
                // LifeTime 1 and frames of 0.25 s, it fires on the fourth frame.
                if (_remainTime <= 0)
                {
                    LifeTimeEndedEvent(this, EventArgs.Empty);
                    _remainTime = 0;
                }
            }
        }

    }
}
