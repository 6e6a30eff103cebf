/*
 * Scales the effect uniformly so that its 512-unit design height matches its parent rect's height,
 * and does this again each time it is enabled.
 */
using UnityEngine;

namespace UI
{
    public class GlobalSkillEffect : MonoBehaviour
    {
        public Animator animator;
        private const float EFFECT_HEIGHT = 512f;

        private void Start()
        {
            animator.updateMode = AnimatorUpdateMode.Normal;
        }

        private void OnEnable()
        {
            UpdateEffectSize();
        }

        public void UpdateEffectSize()
        {
            var parentRect = transform.parent.GetComponent<RectTransform>().rect;
            var ratioHeight = parentRect.height / EFFECT_HEIGHT;
            // For example, a parent 1024 high gives a scale of 2 on x and y, while z keeps its
            // current value.
            transform.localScale = new Vector3(ratioHeight, ratioHeight, transform.localScale.z);
        }
    }
}
