/*
 * The same pooled, virtualized list as the ranking list, but for reward rows. UpdateContentSize
 * makes the content tall enough for _contentCount rows. UpdateContent is empty here; a subclass
 * supplies it and puts rows only where the viewport shows them. Returned rows are cleaned,
 * deactivated and pushed onto the pool for GetRow to reuse.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Village.Office
{
	using GameData.JsonObject;

	public class RankingRewardListScroll : MonoBehaviour
	{
		public ScrollRect      ScrollRect;
		public RectTransform   ContentViewport;
		public RectTransform   ContentRectTransform;
		public RectOffset      Padding;
		public Vector2         RowSize;
		public float           Gap;
		
		protected int         _contentCount;
		protected Stack<RankingRewardPopupRow> _rowPool       = new Stack<RankingRewardPopupRow>();
		protected List<RankingRewardPopupRow>  _viewingRows   = new List<RankingRewardPopupRow>();
		/// <summary>
		/// Each time the list is shown, scrolling inertia stops and the content goes back to its
		/// origin.
		/// </summary>
		private void OnEnable()
		{
			// 스크롤중 탭을 자꾸 넘기면 스크롤의 위치값이 좌우측으로 남게되는데 위치 및 스크롤 초기화
			ScrollRect.StopMovement();
			ContentRectTransform.localPosition = Vector3.zero;
		}

		public void LateUpdate()
		{
			// Unity sets hasChanged when the content transform moves; resetting it here means
			// layout work happens once per movement, not every frame.
			if (ContentRectTransform.hasChanged == false)
				return;

			ContentRectTransform.hasChanged = false;
			UpdateContent();
		}

		protected void SetContentCount(int contentCount)
		{
			_contentCount = contentCount;
		}

		public IEnumerable<RankingRewardPopupRow> GetRows()
		{
			return _viewingRows;
		}

		protected void Refresh()
		{
			// Each returned row is cleaned and deactivated, which also runs the row's own
			// OnDisable cleanup.
			foreach (var row in _viewingRows) ReturnRow(row);

			_viewingRows.Clear();

			UpdateContentSize();
			UpdateContent();
		}

		protected void ReturnRow(RankingRewardPopupRow row)
		{
			row.CleanUp();
			row.gameObject.SetActive(false);
			_rowPool.Push(row);
		}

		/// <summary>
		/// A pooled row is reactivated; otherwise a new row is built from the reward row prefab,
		/// with the content transform passed in.
		/// </summary>
		protected RankingRewardPopupRow GetRow()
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
			  , nameof(RankingRewardPopupRow)
			).CreateInst
			 (
				ContentRectTransform
			  , false
			 ).GetComponent<RankingRewardPopupRow>();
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
		/// Leaves the rows in the visible list; only their icons and listeners are released.
		/// </summary>
		public void ClearRow()
		{
			foreach (RankingRewardPopupRow row in _viewingRows)
			{
				row.CleanUp();
			}
		}
	}
}
