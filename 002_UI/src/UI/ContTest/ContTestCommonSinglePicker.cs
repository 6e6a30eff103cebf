/*
 * Pick-one list window. AddItem creates a button prefab, attaches a ContTestButton with the given
 * parameters and wires its click back here. A press raises OnPickItem with that button's
 * parameters and then closes the window.
 */
using FF;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

namespace UI.ContTest
{
	[System.Serializable]
	public class ContTestCommonSinglePickerEvent : UnityEngine.Events.UnityEvent<ContTestButtonParams>
	{
		// No More
	}

	public class ContTestCommonSinglePicker : ContTestWindowBase
	{
		public GameObject ItemRows;

		public ContTestCommonSinglePickerEvent OnPickItem;

		public void ClearItems()
		{
			ItemRows.DestroyAllChildren();
		}

		public void AddItem(string name, ContTestButtonParams prms)
		{
			GameObject itemGo = Contexts.Meta.AssetService.LoadAssetPrefab("ui_conttest", "Common/SinglePickerItemBtn").CreateInst(ItemRows.transform, false);
			// AddComponent runs Awake at once, which hooks the prefab's AnimationButton; Params is
			// assigned afterwards but is read only at click time.
			ContTestButton btn = itemGo.AddComponent<ContTestButton>();
			btn.Params = prms;
			btn.OnClick.AddListener(OnItemButtonPressed);
			itemGo.GetComponentInChildren<Text>().text = name;
		}

		void OnItemButtonPressed(ContTestButtonParams prms)
		{
			// Raised before Close so the handler runs while the window is still open.
			OnPickItem?.Invoke(prms);
			Close();
		}
	}
}
