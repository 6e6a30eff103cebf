using UnityEngine.UI;

namespace CALTAVIA.Tutorial.TutorialSectionComponent
{
	public class BuildingPointer : ClickableTargetPointer
	{
		public string TargetPath;

		public override void Activate()
		{
			// Throws if the path is missing. If the Title, Building, LockObj or LockPanel children
			// are missing, the code fails on a null reference instead.
			gameObject.SetActive(true);

			var target = _toolkit.GetUIRoot().transform.Find(TargetPath);
			if (target == null)
			{
				throw new System.Exception("Check path is valid.\n" + TargetPath);
			}

			var title = target.Find("Title");
			var building = target.Find("Building");
			var lockObj = target.Find("LockObj");
			var lockPanel = target.Find("LockPanel");

			// All four children are moved onto the board, and each one's parent and sibling index
			// is saved first. The click handler below puts them back in the reverse order, so each
			// saved index holds again.
			var buildingOldParent = building.transform.parent;
			var buildingOldSiblingIndex = building.transform.GetSiblingIndex();
			building.transform.SetParent(TargetBoard.transform, true);

			var titleOldParent = title.transform.parent;
			var titleOldSiblingIndex = title.transform.GetSiblingIndex();
			title.transform.SetParent(TargetBoard.transform, true);

			var lockObjOldParent = lockObj.transform.parent;
			var lockObjOldSiblingIndex = lockObj.transform.GetSiblingIndex();
			lockObj.transform.SetParent(TargetBoard.transform, true);

			var lockPanelOldParent = lockPanel.transform.parent;
			var lockPanelOldSiblingIndex = lockPanel.transform.GetSiblingIndex();
			lockPanel.transform.SetParent(TargetBoard.transform, true);

			// The click target is the Button on the Building child.
			var btn = building.GetComponent<Button>();

			Pointer.SetActive(true);
			Pointer.transform.position = btn.transform.position;

			void onClicked()
			{
				// 클릭 완료 시점에 한 번만 호출되어야 하므로 핸들러를 지운다.
				btn.onClick.RemoveListener(onClicked);

				// 튜토리얼 컴포넌트 구조 변경을 되돌리기 위해 오브젝트 트랜스폼 변경 후 씬의 오브젝트 트랜스폼 위계를 원상복귀 시키는 코드 섹션.
				lockPanel.transform.SetParent(lockPanelOldParent, true);
				lockPanel.transform.SetSiblingIndex(lockPanelOldSiblingIndex);

				lockObj.transform.SetParent(lockObjOldParent, true);
				lockObj.transform.SetSiblingIndex(lockObjOldSiblingIndex);

				title.transform.SetParent(titleOldParent, true);
				title.transform.SetSiblingIndex(titleOldSiblingIndex);

				building.transform.SetParent(buildingOldParent, true);
				building.transform.SetSiblingIndex(buildingOldSiblingIndex);

				Pointer.SetActive(false);
				TriggerTargetClickedEvent(this, System.EventArgs.Empty);
			};
			btn.onClick.AddListener(onClicked);

			PointerAnimator.SetTrigger("Touch");

			return;
		}

		public override void Deactivate()
		{
			gameObject.SetActive(false);
		}
	}
}
