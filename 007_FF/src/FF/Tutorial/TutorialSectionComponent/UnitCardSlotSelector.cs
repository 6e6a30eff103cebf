/*
 * Highlights a card slot by moving it under the target board and attaching a selection mark to it.
 * Deactivate restores the slot's saved parent and returns the mark to the board. The parent is
 * saved in Activate, so Deactivate must follow Activate.
 */
using UnityEngine;
using CALTAVIA.Tutorial.TutorialSectionComponent;

namespace FF.Tutorial.TutorialSectionComponent
{
    public class UnitCardSlotSelector : M1ManualTargetSelector
    {
        public GameObject CardSlotSelectedMark;
        protected Transform _oldParent;

        public override void Activate()
        {
            gameObject.SetActive(true);
            _oldParent = _target.transform.parent;
            _target.transform.SetParent(TargetBoard.transform, true);

            CardSlotSelectedMark.transform.SetAsLastSibling();
            CardSlotSelectedMark.transform.SetParent(_target.transform, false);
            CardSlotSelectedMark.SetActive(true);
        }

        public override void Deactivate()
        {
            gameObject.SetActive(false);
            // A null target is skipped, but the mark is still hidden and returned to the board.
            if (_target != null)
            {
                _target.transform.SetParent(_oldParent, true);
            }
            CardSlotSelectedMark.SetActive(false);
            CardSlotSelectedMark.transform.SetAsLastSibling();
            // SetParent without the flag keeps the mark's world position, unlike the local
            // placement used in Activate.
            CardSlotSelectedMark.transform.SetParent(TargetBoard.transform);
        }

        public override bool IsActivated()
        {
            return gameObject.activeInHierarchy;
        }
    }
}
