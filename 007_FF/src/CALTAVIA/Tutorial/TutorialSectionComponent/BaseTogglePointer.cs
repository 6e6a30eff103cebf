/*
 * Points the tutorial at a BaseToggle found by path under the UI root. Activate moves the toggle
 * onto TargetBoard, places the pointer on it and subscribes a local listener to its state-changed
 * event. The first state change unsubscribes that listener, puts the toggle back under its old
 * parent at its old sibling index, hides the pointer and raises the target-clicked event.
 */
using UI.BaseAnimationToggleComponents;
using UI.ButtonComponents;

namespace CALTAVIA.Tutorial.TutorialSectionComponent
{
	public class BaseTogglePointer : ClickableTargetPointer
	{
		public string TargetPath;

        public override void Activate()
        {
            gameObject.SetActive(true);

            var target = _toolkit.GetUIRoot().transform.Find(TargetPath);
            if (target == null)
            {
                throw new System.Exception("Check path is valid.\n" + TargetPath);
            }
            var btn = target.GetComponent<BaseToggle>();

            if (btn == null)
            {
                throw new System.Exception("Failed to find BaseToggle component.\n" + TargetPath);
            }

            // Parent and index are saved before reparenting, so the listener can return the toggle
            // to the same slot.
            var oldParent = btn.transform.parent;
            var oldSiblingIndex = btn.transform.GetSiblingIndex();

            btn.transform.SetParent(TargetBoard.transform, true);

            Pointer.SetActive(true);
            Pointer.transform.position = btn.transform.position;

            // A named local function is used so it can remove itself from the event by reference.
            // Any state change counts, whatever ToggleState it reports.
            void onToggleStateChanged(ToggleState state)
            {
                btn.ToggleStateChangedEvent.RemoveListener(onToggleStateChanged);

                // 튜토리얼 컴포넌트 구조 변경을 되돌리기 위해 오브젝트 트랜스폼 변경 후 씬의 오브젝트 트랜스폼 위계를 원상복귀 시키는 코드 섹션.
                btn.transform.SetParent(oldParent, true);
                btn.transform.SetSiblingIndex(oldSiblingIndex);

                Pointer.SetActive(false);
                TriggerTargetClickedEvent(this, System.EventArgs.Empty);
            }
            btn.ToggleStateChangedEvent.AddListener(onToggleStateChanged);

            PointerAnimator.SetTrigger("Touch");
        }

        public override void Deactivate()
        {
            gameObject.SetActive(false);
        }
    }
}
