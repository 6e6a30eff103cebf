/*
 * Wraps one SoulExtractionAnimation and forwards Init and Play to it. When the animation finishes,
 * it raises its own event and then destroys its GameObject, so each board plays once.
 */
namespace UI.HallComponent
{
    using UnityEngine;
    using UnityEngine.Events;
    using GameData.JsonObject;

    public class SoulExtractionAnimationBoard : MonoBehaviour
    {
        public SoulExtractionAnimation SoulExtractionAnimation;
        public UnityEvent AnimationFinishedEvent;

        public void Init(Unit gdUnit, int level, string itemID)
        {
            SoulExtractionAnimation.Init(gdUnit, level, itemID);
        }

        public void Play()
        {
            SoulExtractionAnimation.Play();
        }

        public void OnAnimationFinishedEvent()
        {
            AnimationFinishedEvent.Invoke();
            Destroy(this.gameObject);
        }
    }
}
