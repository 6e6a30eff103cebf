/*
 * Shows a region icon's effect grade by clearing every animator trigger and firing the one named
 * after the grade number. OnEnable fires the stored grade again after the object is re-enabled.
 */
using UnityEngine;


namespace UI.Party
{
    [DisallowMultipleComponent]
    public class RegionIcon : MonoBehaviour
    {
        int _effectGrade;
        public Animator EffectAnimator;
        public void OnEnable()
        {
            SetEffectGrade(_effectGrade);
        }

        public void SetEffectGrade(int effectGrade)
        {
            _effectGrade = effectGrade;
            foreach (var parameter in EffectAnimator.parameters)
            {
                var elem = parameter;
                EffectAnimator.ResetTrigger(elem.name);
            }

            EffectAnimator.SetTrigger($"{_effectGrade}");
        }
    }
}
