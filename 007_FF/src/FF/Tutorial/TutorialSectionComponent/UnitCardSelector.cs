/*
 * Highlights a target by moving it under the target board and attaching a selection mark as its
 * last child. Deactivate puts both back. The original parent is saved in Activate, so Deactivate
 * must follow Activate on the same target.
 */
using UnityEngine;
using CALTAVIA.Tutorial.TutorialSectionComponent;

namespace FF.Tutorial.TutorialSectionComponent
{
    public class UnitCardSelector : M1ManualTargetSelector
    {
        public GameObject CardSelectedMark;
        protected Transform _oldParent;

        public override void Activate()
        {
            gameObject.SetActive(true);
            _oldParent = _target.transform.parent;
            // True keeps the card's world position while it changes parent.
            _target.transform.SetParent(TargetBoard.transform, true);
            // False makes the mark take its local layout relative to the card.
            CardSelectedMark.transform.SetParent(_target.transform, false);
            CardSelectedMark.transform.SetAsLastSibling();
            CardSelectedMark.SetActive(true);
        }

        public override void Deactivate()
        {
            gameObject.SetActive(false);
            _target.transform.SetParent(_oldParent, true);
            CardSelectedMark.SetActive(false);
            // The mark returns to the board so it is not destroyed or moved along with the card.
            CardSelectedMark.transform.SetParent(TargetBoard.transform, false);
            CardSelectedMark.transform.SetAsLastSibling();
        }

        public override bool IsActivated()
        {
            return gameObject.activeInHierarchy;
        }
    }
}
