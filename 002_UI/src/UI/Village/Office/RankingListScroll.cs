/*
 * Base for a virtualized vertical list of ranking rows. UpdateContentSize sizes the content to fit
 * every row, and a subclass's UpdateContent places only the rows in view. Rows that leave view are
 * deactivated and go back to a stack pool, and GetRow reuses them before loading a new prefab
 * instance. LateUpdate reruns UpdateContent whenever the content transform moves, such as while
 * scrolling.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Village.Office
{
	using GameData.JsonObject;

	public class RankingListScroll : MonoBehaviour
	{
		public ScrollRect      ScrollRect;
		public RectTransform   ContentViewport;
		public RectTransform   ContentRectTransform;
		public RectOffset      Padding;
		public Vector2         RowSize;
		public float           Gap;
		
		/// <summary>
		/// The number of rows the content is sized for; SetContentCount sets it before Refresh.
		/// </summary>
		protected int         _contentCount;
		protected Stack<RegionRankingListRow> _rowPool       = new Stack<RegionRankingListRow>();
		protected List<RegionRankingListRow>  _viewingRows   = new List<RegionRankingListRow>();
		private void OnEnable()
		{	
			// 스크롤중 탭을 자꾸 넘기면 스크롤의 위치값이 좌우측으로 남게되는데 위치 및 스크롤 초기화
			ScrollRect.StopMovement();
			ContentRectTransform.localPosition = Vector3.zero;
		}

		public void LateUpdate()
		{
			// hasChanged is cleared after use, so UpdateContent runs only on frames where the
			// content actually moved.
			if (ContentRectTransform.hasChanged == false)
				return;

			ContentRectTransform.hasChanged = false;
			UpdateContent();
		}

		protected void SetContentCount(int contentCount)
		{
			_contentCount = contentCount;
		}

		public IEnumerable<RegionRankingListRow> GetRows()
		{
			return _viewingRows;
		}

		/// <summary>
		/// Returns every visible row to the pool first, so the subclass rebuilds from an empty list
		/// after the count or the data changes.
		/// </summary>
		protected void Refresh()
		{
			foreach (var row in _viewingRows) ReturnRow(row);

			_viewingRows.Clear();

			UpdateContentSize();
			UpdateContent();
		}

		protected void ReturnRow(RegionRankingListRow row)
		{
			row.CleanUp();
			row.gameObject.SetActive(false);
			_rowPool.Push(row);
		}

		protected RegionRankingListRow GetRow()
		{
			if (_rowPool.Count > 0)
			{
				var row = _rowPool.Pop();
				row.gameObject.SetActive(true);
				return row;
			}

			return Contexts.Meta.AssetService.LoadAssetPrefab
			(
				"ui_villageoffice"
			  , nameof(RegionRankingListRow)
			).CreateInst
			 (
				ContentRectTransform
			  , false
			 ).GetComponent<RegionRankingListRow>();
		}

		private void UpdateContentSize()
		{
			int   rowCount = Mathf.CeilToInt(_contentCount);
			float rowWidth = RowSize.x + Padding.left + Padding.right;
			float rowHeight
				= (rowCount * (RowSize.y + Gap)) - Gap + Padding.top + Padding.bottom;
			var rowContentRect = ContentRectTransform;
			rowContentRect.anchorMin     = new Vector2(0, 1);
			rowContentRect.anchorMax     = new Vector2(1, 1);
			rowContentRect.pivot         = new Vector2( .5f, 1f );
			rowContentRect.sizeDelta     = new Vector2(rowWidth, rowHeight);
		}

		protected virtual void UpdateContent()
		{
		}

		/// <summary>
		/// Only cleans each visible row; the rows stay active and stay in the visible list.
		/// </summary>
		public void ClearRow()
		{
			foreach (RegionRankingListRow row in _viewingRows)
			{
				row.CleanUp();
			}
		}
	}
}
