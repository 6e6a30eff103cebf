/*
 * Points the tutorial at one BaseButton, found by path under the UI root. Activate lifts the
 * button onto TargetBoard, shows the pointer over it and swaps in a one-shot click handler. That
 * handler restores the original handler, parent and sibling index, hides the pointer and raises
 * the target-clicked event. Deactivate only hides this object.
 */
using System;
using UnityEngine;
using UI.ButtonComponents;

namespace CALTAVIA.Tutorial.TutorialSectionComponent
{
	public class BaseButtonPointer : ClickableTargetPointer
	{
		public string TargetPath;

        public override void Activate()
        {
            gameObject.SetActive(true);

            // Find takes a slash-separated path relative to the UI root. A missing object throws,
            // with the path in the message.
            var target = _toolkit.GetUIRoot().transform.Find(TargetPath);
            if (target == null)
            {
                throw new Exception("Check path is valid.\n" + TargetPath);
            }
            var btn = target.GetComponent<BaseButton>();

            if (btn == null)
            {
                throw new Exception("Failed to find BaseButton component.\n" + TargetPath);
            }

            // Parent and index are saved before the move, so the click handler can put the button
            // back in its original place among its siblings.
            var oldParent = btn.transform.parent;
            var oldSiblingIndex = btn.transform.GetSiblingIndex();

            // Passing true keeps the button's world position, so it stays where it was on screen
            // and the pointer can copy its position next.
            btn.transform.SetParent(TargetBoard.transform, true);

            Pointer.SetActive(true);
            Pointer.transform.position = btn.transform.position;

            // The existing handler is captured and replaced, so the tutorial click runs only this
            // closure. The closure puts the old handler back on its first call.
            var oldHandler = btn.ClickEventHandler;
            btn.ClickEventHandler = () =>
            {
                // 클릭 완료 시점에 한 번만 호출되어야 하므로 원래 핸들러로 되돌린다.
                btn.ClickEventHandler = oldHandler;

                // 튜토리얼 컴포넌트 구조 변경을 되돌리기 위해 오브젝트 트랜스폼 변경 후 씬의 오브젝트 트랜스폼 위계를 원상복귀 시키는 코드 섹션.
                btn.transform.SetParent(oldParent, true);
                btn.transform.SetSiblingIndex(oldSiblingIndex);

                Pointer.SetActive(false);
                TriggerTargetClickedEvent(this, EventArgs.Empty);
            };

            PointerAnimator.SetTrigger("Touch");
        }

        public override void Deactivate()
        {
            gameObject.SetActive(false);
        }
    }
}
