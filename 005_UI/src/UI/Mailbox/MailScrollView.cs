/*
 * Virtualized mail list in which only rows inside the viewport exist, each bound to the
 * WorldEntity at its row index. Init stores the entities and shared helpers, sets the content
 * count and refreshes. UpdateContent converts the viewport corners into content space, returns
 * rows that left the view, and fills each visible slot that has no row with a pooled one.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Mailbox
{
	public class MailScrollView : MailboxScroll
	{
		List<WorldEntity> _msgEs;

		MailInfoCreateHelper m_kMailInfoCreateHelper;
		MailboxExpandInventoryHelper m_kExpandInventoryHelper;

		public void Init(List<WorldEntity> msgEs, MailInfoCreateHelper kMailInfoCreateHelper,
			MailboxExpandInventoryHelper kExpandInventoryHelper)
		{
			_msgEs = msgEs;
			m_kMailInfoCreateHelper = kMailInfoCreateHelper;
			m_kExpandInventoryHelper = kExpandInventoryHelper;

			SetContentCount(_msgEs.Count);
			Refresh();
		}

		protected override void UpdateContent()
		{
			if (_msgEs == null)
			{
				return;
			}

			Vector3[] viewportCorners = new Vector3[4];

			ContentViewport.GetWorldCorners(viewportCorners);

			Vector3 startPos = ContentRectTransform.InverseTransformPoint(viewportCorners[1]);
			Vector3 endPos = ContentRectTransform.InverseTransformPoint(viewportCorners[3]);

			float width			= Mathf.Abs(startPos.x - endPos.x);
			// Rows are RowSize.y + Gap apart. For example, with height 100, gap 10 and top padding
			// 0, a viewport top at y -250 gives first row floor(250/110) = 2. A bottom at -600
			// gives ceil(600/110) = 6, so rows 2 to 5 are shown.
			int firstRow		= Mathf.FloorToInt(Mathf.Abs((((startPos.y > 0) ? 0 : startPos.y) + Padding.top) / (RowSize.y + Gap)));
			int lastRow			= Mathf.CeilToInt(Mathf.Abs(((endPos.y > 0) ? 0 : endPos.y) / (RowSize.y + Gap)));

			int topVisibleIndex = firstRow;
			int bottomVisibleIndex = Mathf.Min((lastRow - 1), _contentCount - 1);

			// 1. 보이는 행 외 것들은 반환한다.
			for(int i=_viewingRows.Count-1 ; i>=0 ; --i)
			{
				var	viewingRow = _viewingRows[i];

				if(viewingRow.RowIndex < topVisibleIndex || bottomVisibleIndex < viewingRow.RowIndex)
				{
					ReturnRow(viewingRow);
					_viewingRows.RemoveAt(i);
				}
			}

			// 2. 보이는 행 중, 비어있는 것에 새로운 행을 가져와서 위치시킨다.
			for (int rowIndex = topVisibleIndex; rowIndex <= bottomVisibleIndex; ++rowIndex)
			{
				if(_viewingRows.Exists(item => item.RowIndex == rowIndex) == false)
				{
					float offset = Padding.top + rowIndex * RowSize.y + rowIndex * Gap;

					var row = GetRow();

					row.InitMail(_msgEs[rowIndex], rowIndex, m_kMailInfoCreateHelper, m_kExpandInventoryHelper);

					var	pivot	= row.RectTransform.pivot;

					// The pivot term puts the row's top edge at -offset whatever its pivot; for
					// example, pivot y 0.5 with height 100 places the centre at -offset - 50.
					row.transform.localPosition	= new Vector3(0, (-offset) - RowSize.y * (1 - pivot.y), 0);
					_viewingRows.Add(row);
				}
			}
		}
	}
}
