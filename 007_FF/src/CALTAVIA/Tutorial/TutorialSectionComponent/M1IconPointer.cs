using UI.Icons;

namespace CALTAVIA.Tutorial.TutorialSectionComponent
{
	/// <summary>
	/// 아이콘 입력 포인터
	/// </summary>
	public class M1IconPointer : IconPointer
	{
		public string TargetPath;

        public override void Activate()
        {
            gameObject.SetActive(true);

            // The target object is required here; TargetPath is used only in the error message.
            var btn = Target.GetComponent<Icon>();
            if (btn == null)
            {
                throw new System.Exception("Failed to find Icon component.\n" + TargetPath);
            }

            var oldParent = btn.transform.parent;
            var oldSiblingIndex = btn.transform.GetSiblingIndex();

            btn.transform.SetParent(TargetBoard.transform, true);

            Pointer.SetActive(true);
            Pointer.transform.position = btn.transform.position;

            void onClicked(UnityEngine.EventSystems.PointerEventData ev)
            {
                // 클릭 완료 시점에 한 번만 호출되어야 하므로 핸들러를 지운다.
                btn.PointerClickEvent.RemoveListener(onClicked);
                // Hold events are turned back on after the tutorial click, because Activate turned
                // them off.
                btn.SetActiveHoldEventTrigger(true);

                // 튜토리얼 컴포넌트 구조 변경을 되돌리기 위해 오브젝트 트랜스폼 변경 후 씬의 오브젝트 트랜스폼 위계를 원상복귀 시키는 코드 섹션.
                btn.transform.SetParent(oldParent, true);
                btn.transform.SetSiblingIndex(oldSiblingIndex);

                Pointer.SetActive(false);
                TriggerTargetClickedEvent(this, System.EventArgs.Empty);
            }
            btn.PointerClickEvent.AddListener(onClicked);
            // Hold input is turned off while the pointer is active, so only the tap finishes this
            // step.
            btn.SetActiveHoldEventTrigger(false);

            PointerAnimator.SetTrigger("Touch");
        }

        public override void Deactivate()
        {
            gameObject.SetActive(false);
        }
    }
}
