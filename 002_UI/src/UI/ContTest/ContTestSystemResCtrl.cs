/*
 * Builds a test window with one button per enabled menu entry. When the clear-cache entry is
 * pressed, it empties Unity's downloaded asset cache and shows a toast. Each button stores its
 * menu's enum name as a string parameter, and the click handler parses that name back into the
 * enum.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;
using FF;


namespace UI.ContTest
{
	public class ContTestSystemResCtrl : ContTestWindowBase
	{
		public GameObject CtrlButtons;

		private readonly Dictionary<CtrlMenu, string> _menuName = new Dictionary<CtrlMenu, string>
			{
				{ CtrlMenu.ClearCache, "전체 리소스 캐시 클리어 (다시 다운로드)" },
			};

		private readonly CtrlMenu[] _menusEnabled = new CtrlMenu[] { CtrlMenu.ClearCache };

		protected override void Start()
		{
			base.Start();

			foreach (CtrlMenu m in _menusEnabled)
			{
				GameObject buttonGo = Contexts.Meta.AssetService.LoadAssetPrefab("ui_conttest", "System/ResCtrlButton").CreateInst(CtrlButtons.transform);
				ContTestButton contButton = buttonGo.AddComponent<ContTestButton>();
				contButton.Params.Strs["cmd"] = m.ToString();
				contButton.OnClick.AddListener(OnMenuButtonPressed);
				// The dictionary indexer throws if an enabled menu has no entry in _menuName; the
				// ?? only covers a null label.
				buttonGo.GetComponentInChildren<Text>().text = _menuName[m] ?? "";
			}
		}

		private void OnMenuButtonPressed(ContTestButtonParams prms)
		{
			// Enum.Parse throws on a string that is not a CtrlMenu name; here the string always
			// comes from m.ToString() in Start.
			CtrlMenu cmd = (CtrlMenu)Enum.Parse(typeof(CtrlMenu), prms.Strs["cmd"]);
			if (cmd == CtrlMenu.ClearCache)
			{
				Caching.ClearCache();
				UIOpener.OpenToastMessage(string.Format("{0} DONE", CtrlMenu.ClearCache));
				return;
			}
		}

		private enum CtrlMenu
		{
			ClearCache,
		}
	}
}
