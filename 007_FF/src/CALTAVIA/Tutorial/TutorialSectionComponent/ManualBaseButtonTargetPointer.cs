using System;
using UnityEngine;
using UI.ButtonComponents;

namespace CALTAVIA.Tutorial.TutorialSectionComponent
{
	public class ManualBaseButtonTargetPointer : ManualClickableTargetPointer
	{
		private BaseButton _target;

        public override void Activate()
        {
            // SetTarget must come before this with an object that has a BaseButton. A null or
            // unmatched object leaves _target null, and this throws.
            if (_target == null)
            {
                throw new Exception("Failed to find BaseButton component.\n");
            }

            gameObject.SetActive(true);

            var oldParent = _target.transform.parent;
            var oldSiblingIndex = _target.transform.GetSiblingIndex();

            _target.transform.SetParent(TargetBoard.transform, true);

            Pointer.SetActive(true);
            Pointer.transform.position = _target.transform.position;

            // This replaces the button's existing handler for the one tutorial click, after which
            // the original handler is put back.
            var oldHandler = _target.ClickEventHandler;
            _target.ClickEventHandler = () =>
            {
                // 클릭 완료 시점에 한 번만 호출되어야 하므로 원래 핸들러로 되돌린다.
                _target.ClickEventHandler = oldHandler;

                // 튜토리얼 컴포넌트 구조 변경을 되돌리기 위해 오브젝트 트랜스폼 변경 후 씬의 오브젝트 트랜스폼 위계를 원상복귀 시키는 코드 섹션.
                _target.transform.SetParent(oldParent, true);
                _target.transform.SetSiblingIndex(oldSiblingIndex);

                Pointer.SetActive(false);
                TriggerTargetClickedEvent(this, EventArgs.Empty);
            };

            PointerAnimator.SetTrigger("Touch");
        }

        public override void Deactivate()
        {
            gameObject.SetActive(false);
        }

        /// <summary>
        /// The old target is cleared first, so a null value or one without BaseButton never leaves
        /// a stale target.
        /// </summary>
        public override void SetTarget(GameObject value)
		{
			_target = null;

            if (value == null)
            {
                return;
            }

			_target = value.GetComponent<BaseButton>();
		}
	}
}
