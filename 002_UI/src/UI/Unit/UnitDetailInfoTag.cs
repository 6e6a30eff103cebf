/*
 * Shows a unit's hashtags and wraps them across up to three parent rows so that they fit the
 * viewport. SetUnitEid fills the text panels from the unit's Hashtags list. HashTagSort then moves
 * every panel into the first row and forces a layout rebuild so the row can be measured. While a
 * row's world-space span crosses the viewport edges, particular panels move to the front of a
 * later row. Clicking a tag opens a text tooltip with its name and description.
 */
using System.Collections.Generic;
using FF;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Unit
{
	public class UnitDetailInfoTag : MonoBehaviour
	{
		private int _unitEid = -1;

		public List<GameObject> HashTagTextPanels;
		public List<Text> HashTagTexts;
		public List<RectTransform> HashTagParents;
		public RectTransform viewport;

		[ContextMenu("Sort")]
		private void Sort()
		{
			HashTagSort();
		}

		public void SetUnitEid(int unitEid)
		{
			_unitEid = unitEid;
			UpdateHashTagTexts();
			HashTagSort();
		}

		private void ResetHashTagParent()
		{
			var hashTagsCount = HashTagTextPanels.Count;

			for (int i = 0; i < hashTagsCount; i++)
			{
				GameObject hashTagGo = HashTagTextPanels[i];
				
				// Each sort begins with every panel in row 0, in list order, so the layout is the
				// same no matter where panels were before.
				hashTagGo.transform.SetParent(HashTagParents[0]);
				hashTagGo.transform.SetAsLastSibling();
			}
		}
		
		private void HashTagSort()
		{
			ResetHashTagParent();
			
			var width = GetHashTagParentWidth(0);
			
			// If row 0 overflows, panel 2 moves to row 1. If row 0 still overflows, panel 1 also
			// moves to row 1, ahead of panel 2. If row 1 then overflows, panel 2 moves on to row
			// 2. At least three panels and three parents are required.
			if (CheckViolationArea(width))
			{
				ChangedParent(HashTagParents[1], HashTagTextPanels[2]);
				width = GetHashTagParentWidth(0);
				if (CheckViolationArea(width))
				{
					ChangedParent(HashTagParents[1], HashTagTextPanels[1]);
					width = GetHashTagParentWidth(1);
					if (CheckViolationArea(width))
					{
						ChangedParent(HashTagParents[2], HashTagTextPanels[2]);
					}
				}
			}
		}

		private void ChangedParent(RectTransform _parent, GameObject _child)
		{
			_child.transform.SetParent(_parent);
			_child.transform.SetAsFirstSibling();
		}

		private void ResetContentSizeFitter(int index, RectTransform parent)
		{
			parent.SetSiblingIndex(index);

			ContentSizeFitter _contentSizeFitter = GetComponent<ContentSizeFitter>();
			if (_contentSizeFitter != null)
			{
				LayoutRebuilder.ForceRebuildLayoutImmediate(_contentSizeFitter.transform as RectTransform);
			}
		}

		private bool CheckViolationArea(Vector2 area)//해시태그 영역 체크
		{
			bool bViolationArea = false;

			Vector3[] Corners = new Vector3[4];
			viewport.GetWorldCorners(Corners);

			// The row fits only when its left edge lies right of the viewport's left edge and its
			// right edge lies left of the viewport's right edge. Corners 0 and 3 are the
			// bottom-left and bottom-right corners.
			if (!(area.x > Corners[0].x && Corners[3].x > area.y))
			{
				bViolationArea = true;
			}
			
			return bViolationArea;
		}

		private Vector2 GetHashTagParentWidth(int index)
		{
			RectTransform rectTransform = HashTagParents[index];
			ResetContentSizeFitter(index, rectTransform);
			
			Vector3[] worldCorners = new Vector3[4];
			rectTransform.GetWorldCorners(worldCorners);

			return new Vector2(worldCorners[0].x, worldCorners[3].x);
		}

		private void UpdateHashTagTexts()
		{
			HashTagTextPanels.ForEach(item => item.SetActive(false));
			WorldEntity worldEntity = Contexts.World.GetEntityWithId(_unitEid);
			for (int i = 0; i < worldEntity.worldGDUnit.GDUnit.Hashtags.Count; i++)
			{
				var hashTag = worldEntity.worldGDUnit.GDUnit.Hashtags[i];
				// Hashtags beyond the number of panels or texts are skipped.
				if (i < HashTagTextPanels.Count && i < HashTagTexts.Count)
				{
					HashTagTextPanels[i].SetActive(true);
					HashTagTexts[i].text = hashTag.NameText;
				}
			}
		}

		public void OnClickHashTagText(int index)
		{
			GameObject panel = HashTagTextPanels[index];
			var hashTag = Contexts.World.GetEntityWithId(_unitEid).worldGDUnit.GDUnit.Hashtags[index];
			string title = hashTag.NameText;
			string desc = hashTag.DescText;
			UIOpener.OpenTextTooltip(panel.transform.position, title, desc);
		}
	} // class UnitDetailInfoTag
}
