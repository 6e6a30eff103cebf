/*
 * Plays a soul-extraction sequence for one unit and its resulting item. Init fills the unit card
 * and item icon and stores the item's grade. Play then plays a grade-based sound and fires the
 * "ascension" trigger. OnSoulExtractedEvent fires typeA, typeB or typeC by the same grade
 * grouping, and OnAnimationFinishedEvent forwards completion. Grades outside VALUE2 to VALUE11 get
 * no sound and no follow-up trigger.
 */
namespace UI.HallComponent
{
    using UnityEngine;
    using UnityEngine.Events;
    using UI.UnitCard.Valu;
    using UI.Icons;
    using GameEnums;
    using GameData.JsonObject;
    using Controllers;

    public class SoulExtractionAnimation : MonoBehaviour
    {
        public ValuUnitCard UnitCard;
        public ItemIcon ItemIcon;
        public Animator Animator;
        public UnityEvent AnimationFinishedEvent;

        /// <summary>
        /// Set in Init and read by both grade switches, so Init must run before Play and before
        /// OnSoulExtractedEvent.
        /// </summary>
        protected GradeName _resultGrade;

        public void Init(Unit gdUnit, int level, string itemID)
        {
            UnitCard.Initialize(gdUnit);
            UnitCard.UpdateLevelText(level);

            var item = Contexts.Meta.GD.GetItem(itemID);

            _resultGrade = item.GradeName;

            // The icon is initialised before its item id is set, and its count text is hidden.
            ItemIcon.Init();

            ItemIcon.SetItemID(itemID);
            ItemIcon.SetCountTextHidden(true);
        }

        private void OnDestroy()
        {
            ItemIcon.CleanUp();
        }

        public void Play()
        {
            PlaySFXByResultGradeName();

            SetAnimation("ascension");
        }

        public void OnAnimationFinishedEvent()
        {
            AnimationFinishedEvent.Invoke();
        }

        private void SetAnimation(string aniName)
        {
            // All pending triggers are cleared first, so only the newly set trigger can fire the
            // next transition.
            foreach (var p in Animator.parameters)
            {
                Animator.ResetTrigger(p.name);
            }

            Animator.SetTrigger(aniName);
        }

        public void OnSoulExtractedEvent()
        {
            // The grade groups here match the sound groups in PlaySFXByResultGradeName.
            switch (_resultGrade)
            {
                case GradeName.VALUE2:
                case GradeName.VALUE3:
                    SetAnimation("typeA");
                    break;
                case GradeName.VALUE4:
                case GradeName.VALUE5:
                    SetAnimation("typeB");
                    break;
                case GradeName.VALUE6:
                case GradeName.VALUE7:
                case GradeName.VALUE8:
                case GradeName.VALUE9:
                case GradeName.VALUE10:
                case GradeName.VALUE11:
                    SetAnimation("typeC");
                    break;
            }
        }

        private void PlaySFXByResultGradeName()
        {
            switch (_resultGrade)
            {
                case GradeName.VALUE2:
                case GradeName.VALUE3:
                    AudioController.PlaySFX("UI_ASCENSION_LEGEND_DISASSEMBLE_001", false);
                    break;
                case GradeName.VALUE4:
                case GradeName.VALUE5:
                    AudioController.PlaySFX("UI_ASCENSION_LEGEND_DISASSEMBLE_002", false);
                    break;
                case GradeName.VALUE6:
                case GradeName.VALUE7:
                case GradeName.VALUE8:
                case GradeName.VALUE9:
                case GradeName.VALUE10:
                case GradeName.VALUE11:
                    AudioController.PlaySFX("UI_ASCENSION_LEGEND_DISASSEMBLE_003", false);
                    break;
            }
        }
    }
}
