/*
 * A row for one gear grade. It shows the grade's localized name in that grade's color and one
 * pooled gear icon per given gear, and clicking an icon passes that gear's id to
 * OnGearAddButtonPressed. The icons are kept in _valuIcons so that OnDestroy can clear their click
 * listeners and return them to the pool.
 */
using System.Collections.Generic;
using UI.Icons;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UI.ContTest
{
	public partial class ContTestValuGearGearGrade : MonoBehaviour
	{
		private Text _setCountText;

		public Text RowDesc;
		public GameObject IconGridPanel;

		private List<Icon> _valuIcons = new List<Icon>();

		protected Icon AddValuIcon(FF.Types.Valu.ValuObj valuObj, Transform parent)
		{
			Icon icon = IconPool.Instance.Get(valuObj, parent);
			icon.gameObject.SetActive(true);
			return icon;
		}

		protected virtual void OnDestroy()
		{
			foreach (Icon icon in _valuIcons)
			{
				icon.PointerClickEvent.RemoveAllListeners();
				// Removing the listeners first stops a reused icon from calling into this
				// destroyed row.
				Utilities.GameObjectPool<string, Icon>.Return(icon);
			}
		}


		public void PopulateGears(int grade, List<GameData.JsonObject.Gear> dGears, Text setCountText)
		{
			// Stores the shared text passed in by the window; this method does not write to it.
			_setCountText = setCountText;
			RowDesc.text = Contexts.Meta.TextService.Get(GameEnums.GradeConvert.ToTextID(GameEnums.GradeConvert.GearGradeToName(grade)));
			RowDesc.color = Contexts.Meta.GetGradeColorList().GetColorForGrade(GameEnums.GradeConvert.GearGradeToName(grade));

			GameObjectEx.DestroyAllChildren(IconGridPanel);

			foreach (GameData.JsonObject.Gear dGear in dGears)
			{
				Icon icon = AddValuIcon(FF.Types.Valu.ValuObj.CreateValuGER(dGear.id, 1), IconGridPanel.transform);
				icon.PointerClickEvent.AddListener((PointerEventData eventData) =>
				{
					// The foreach variable is fresh on each pass, so each icon sends its own
					// gear's id.
					OnGearAddButtonPressed(dGear.id);
				});
				_valuIcons.Add(icon);
			}
		}
	}
}
