/*
 * Shows a relic set-effect count by clearing every animator trigger and firing the one named after
 * the count. Before Start, SetSetEffectCount only stores the value; Start applies it, and OnEnable
 * fires it again later.
 */
using UnityEngine;
namespace UI.Party
{
    public class RelicSetEffectIcon : MonoBehaviour
    {
        public Animator Animator;

        int _setEffectCount;

        bool _isInitialized;
        void Start()
        {
            _isInitialized = true;
            UpdateState();
        }

        public void SetSetEffectCount(int value)
        {
            _setEffectCount = value;
            UpdateState();
        }

        void UpdateState()
        {
            if (!_isInitialized)
                return;

            foreach (var parameter in Animator.parameters)
            {
                var elem = parameter;
                Animator.ResetTrigger(elem.name);
            }

            Animator.SetTrigger($"{_setEffectCount}");
        }

        public void OnEnable()
        {
            UpdateState();
        }
    }
}
