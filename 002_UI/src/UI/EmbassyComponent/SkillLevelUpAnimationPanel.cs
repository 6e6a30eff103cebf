/*
 * Plays a pooled level-up effect and a sound under this panel's transform, and returns each effect
 * to the pool when its animation reports it has finished. Each effect in play is kept in
 * _animations so CleanUp can return those still running; several can play at once because each
 * call takes its own pooled object.
 */
using System.Collections.Generic;
using UI.Asset;
using UnityEngine;
using UnityEngine.Events;

namespace UI.EmbassyComponent
{
    public class SkillLevelUpAnimationPanel : MonoBehaviour
    {
        List<ObjectFromSPA> _animations = new List<ObjectFromSPA>();

        public GameEnums.EmbassySkill Skill;

        public void PlayAnimation()
        {
            var spaObj = SPAPool.GetUI("ui_villageembassy", "FX_EmbassyLvup", transform);

            _animations.Add(spaObj);

            spaObj.gameObject.SetActive(true);

            var listener = spaObj.GetComponent<AnimationFinishedEventListener>();

            // Declared before it is assigned so the lambda can refer to itself to unsubscribe.
            UnityAction onFinished = null;

            onFinished = () =>
            {
                listener.AnimationFinisehdEvent.RemoveListener(onFinished);

                _animations.Remove(spaObj);

                SPAPool.Return(ref spaObj);
            };

            listener.AnimationFinisehdEvent.AddListener(onFinished);

            Controllers.AudioController.PlaySFX("UI_EMBASSY_R_SKILL_LEVELUP_001");
        }

        public void CleanUp()
        {
            if (_animations.Count > 0)
            {
                // Walking backwards keeps RemoveAt from shifting unvisited entries; listeners are
                // removed first so a later finish callback cannot return the object again.
                for (int i = _animations.Count - 1; i >= 0; i--)
                {
                    var a = _animations[i];

                    (a.GetComponent<AnimationFinishedEventListener>()).AnimationFinisehdEvent.RemoveAllListeners();

                    SPAPool.Return(ref a);

                    _animations.RemoveAt(i);
                }
            }
        }
    }
}
