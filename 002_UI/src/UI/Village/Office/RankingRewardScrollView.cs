/*
 * Feeds a list of reward score types into the pooled reward list. Init sets the row count and
 * rebuilds. UpdateContent runs from Refresh and whenever the content moves, and keeps rows only
 * for the indexes that fall inside the viewport.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using EventSystem = UnityEngine.EventSystems.EventSystem;
using Object = UnityEngine.Object;
using Math = System.Math;
using UI.ButtonComponents;
using UI.BaseAnimationToggleComponents;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.Rendering;
using Utilities;
using FF;
using FF.Res;
using UI.Badge;
using UI.Icons;


namespace UI.Village.Office
{
	using GameData.JsonObject;

	public class RankingRewardScrollView : RankingRewardListScroll
	{
		private List<RankingRewardScoreType> _rrsts;

		public void Init(List<RankingRewardScoreType> rrsts)
		{
			_rrsts = rrsts;
			
			SetContentCount(_rrsts.Count);
			Refresh();
		}

		protected override void UpdateContent()
		{
			if (_rrsts == null) return;

			Vector3[] worldCorners = new Vector3[4];
			ContentViewport.GetWorldCorners(worldCorners);
			
			// The viewport corners in the content's own space, where y is 0 at the content top and
			// negative below it.
			Vector3 cvpTopLeft = ContentRectTransform.InverseTransformPoint( worldCorners[1] );
			Vector3 cvpBottomRight = ContentRectTransform.InverseTransformPoint( worldCorners[3] );
			
			float cvpWidth = Mathf.Abs(cvpTopLeft.x- cvpBottomRight.x);
			
			// First visible row: with padding 20, row height 100 and gap 10, a viewport top at y
			// -250 gives floor(230 / 110) = 2; a viewport above the content counts as 0.
			int rowBeginIdx = Mathf.FloorToInt(
				Mathf.Abs(
					((cvpTopLeft.y > 0) ? 0 : cvpTopLeft.y) 
					+ Padding.top
				) 
				/ (RowSize.y + Gap));

			int rowEndIdx = Mathf.CeilToInt(
				Mathf.Abs(
					(cvpBottomRight.y > 0) ? 0 : cvpBottomRight.y
				)
				/ (RowSize.y + Gap));

			int firstIdx = rowBeginIdx;
			// The last index is capped at the final data row; with the viewport bottom at -600,
			// the ceiling is 6, so rows up to index 5 are shown.
			int lastIdx  = Mathf.Min(rowEndIdx - 1, _contentCount - 1);
			
			
			// Walks backwards so RemoveAt does not shift rows that are still to be checked.
			for (int i = _viewingRows.Count - 1; i >= 0; i--)
			{
				RankingRewardPopupRow row = _viewingRows[i];
				if (row.RowIndex < firstIdx || lastIdx < row.RowIndex)
				{
					ReturnRow(row);
					_viewingRows.RemoveAt(i);
				}
			}
			
			for (int rowIndex = firstIdx; rowIndex <= lastIdx; rowIndex++)
			{
				// Only missing indexes get a new row, so rows already in view keep their state.
				if (_viewingRows.Exists(item => item.RowIndex == rowIndex) == false)
				{
					float rowHeight = RowSize.y;
					float rowx = (Padding.top) + (rowIndex * rowHeight) + (rowIndex * Gap);

					RankingRewardPopupRow row = GetRow();
					row.Init(_rrsts[rowIndex], rowIndex);
					var pivot = row.RectTransform.pivot;
					// Places the row's pivot inside its slot: row 2 with padding 20, height 100,
					// gap 10 and pivot 0.5 starts at 240 and sits at y -290.
					row.transform.localPosition = new Vector3(0f, -rowx - (rowHeight * (1 - pivot.y)), 0f);

					_viewingRows.Add(row);
				}
			}
			
		}
	}
}
