/*
 * Shows one level milestone with its level and effect values. It sets the Animator to Active when
 * the summed level passed to Initialize reaches Lv, and to Inactive otherwise.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using UI.Asset;

namespace UI
{
	public class EmbassyLevelEffect : MonoBehaviour
	{
        public Animator Animator;
        public LocalizedText LvText;
        public LocalizedText EffectText;

        public string LvFormat;
        public string EffectFormat;

        public int Lv;
        public int Effect;

        /// <summary>
        ///  level : 모든 대륙의 기여 레벨의 합
        /// </summary>
        public void Initialize(int level)
        {
            LvText.SetText(LvFormat, Lv);
            EffectText.SetText(EffectFormat, Effect);

            // Clearing every trigger first stops a trigger still pending from an earlier call from
            // firing after the new one.
            foreach (var parameter in Animator.parameters)
            {
                Animator.ResetTrigger(parameter.name);
            }

            Animator.SetTrigger(
                Lv <= level ? "Active" : "Inactive"
                );
        }
	}
}
