/*
 * Tracks the smoke particles of one floor-view slot. SetUnitView points the slot at this intro
 * object. Loop spawns a looping smoke copy beside it, with the same position and scale, and hands
 * the slot that copy instead. Finish removes the intro object itself.
 */
using UnityEngine;

namespace UI.Abyss.IntroAnimationComponents
{
    [DisallowMultipleComponent]
    public class AbyssSmokeIntroAnimationEventListener : MonoBehaviour
    {
        private AbyssFloorView.UnitView Unit { get; set; }
        public ParticleSystem AbyssSmokeLoop;

        public void SetUnitView(AbyssFloorView.UnitView unit)
        {
            Unit = unit;
            Unit.LoopParticle = gameObject;
        }

        public void Loop()
        {
            ParticleSystem instance = Instantiate(AbyssSmokeLoop);

            instance.transform.SetParent(transform.parent);
            instance.transform.SetAsLastSibling();
            instance.transform.position = transform.position;
            instance.transform.localScale = transform.localScale;
            
            instance.time = 0;
            instance.Play();

            Unit.LoopParticle = instance.gameObject;
        }

        public void Finish()
        {
            Destroy(gameObject);
        }
    }
}
