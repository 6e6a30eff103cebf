/*
 * Base component for a scrolling grid that only places cards in view. SetViewportInfo converts the
 * viewport corners into this grid's local space and works out how many columns fit and how many
 * rows the item count needs. UpdateContentSize turns those counts into the content rect's size.
 * GetCalculatedSlotIndexInfo maps the viewport's current vertical extent to the range of visible
 * slot indices, and CalculateSlotPosition turns one index into a local position. Subclasses must
 * set m_kTransform before any of these run, because the corner conversion goes through it.
 */
using UnityEngine;

namespace UI.CollectBook
{
    public abstract class ItemCardSlotGrid : MonoBehaviour
    {
        [SerializeField]
        protected GameObject ItemCardSlotPrefab;

        [SerializeField]
        protected GameObject ItemCardPrefab;

        [SerializeField]
        protected Transform SlotGrid;

        [SerializeField]
        protected RectTransform RectTransform;

        [SerializeField]
        protected RectTransform Viewport;

        [SerializeField]
        protected RectOffset Padding;

        [SerializeField]
        protected Vector2 CellSize;

        [SerializeField]
        protected Vector2 Spacing;

        [SerializeField]
        protected float ItemCardSlotScale;

        /// <summary>
        /// Column count, set by SetViewportInfo and used as a divisor by the row and index math, so
        /// the viewport must be wide enough for at least one cell.
        /// </summary>
        protected int m_nSlotCountX;

        protected int m_nSlotCountY;



        protected Transform m_kTransform;

        /// <summary>
        /// Viewport corners in m_kTransform's local space, refreshed by UpdateViewportPosition
        /// before every layout or visibility calculation.
        /// </summary>
        protected Vector3 m_vecTopLeft = Vector3.zero;
        protected Vector3 m_vecBottomRight = Vector3.zero;


        /// <summary>
        /// Reused buffer for GetWorldCorners, which fills bottom-left, top-left, top-right,
        /// bottom-right, so index 1 is top-left and 3 is bottom-right.
        /// </summary>
        protected Vector3[] m_arrViewportCorners = new Vector3[4];

        protected virtual void SetViewportInfo(int nShowSlotCount)
        {
            UpdateViewportPosition();
            float fWidth = Mathf.Abs(m_vecTopLeft.x - m_vecBottomRight.x);
            // One spacing is added back because n cells need only n-1 gaps, e.g. width 1000,
            // padding 20+20, spacing 10, cell 150 gives (1000-40+10)/160 = 6.06, so 6 columns.
            m_nSlotCountX = Mathf.FloorToInt((fWidth - (Padding.left + Padding.right) + Spacing.x) / (CellSize.x + Spacing.x));
            // Rounds up so a partial last row still counts, e.g. 25 items over 6 columns gives
            // 4.17, so 5 rows.
            m_nSlotCountY = Mathf.CeilToInt((float)nShowSlotCount / (float)m_nSlotCountX);
        }

        protected virtual void UpdateViewportPosition()
        {
            Viewport.GetWorldCorners(m_arrViewportCorners);
            m_vecTopLeft = m_kTransform.InverseTransformPoint(m_arrViewportCorners[1]);
            m_vecBottomRight = m_kTransform.InverseTransformPoint(m_arrViewportCorners[3]);
        }

        protected virtual void UpdateContentSize(int nItemCardCount)
        {
            SetViewportInfo(nItemCardCount);

            // Inverse of the column fit, dropping the trailing gap, e.g. 6*(150+10)-10+40 = 990.
            float fWidth = m_nSlotCountX * (CellSize.x + Spacing.x) - Spacing.x + Padding.left + Padding.right;
            float fHeight = m_nSlotCountY * (CellSize.y + Spacing.y) - Spacing.y + Padding.top + Padding.bottom;

            RectTransform kContent = RectTransform;
            // Anchors and pivot at top-centre make sizeDelta the real size and make the content
            // grow downward from its top edge, which the negative y in CalculateSlotPosition
            // relies on.
            kContent.anchorMin = new Vector2(0.5f, 1);
            kContent.anchorMax = new Vector2(0.5f, 1);
            kContent.pivot = new Vector2(0.5f, 1);
            kContent.sizeDelta = new Vector2(fWidth, fHeight);
        }


        protected virtual CalculatedSlotIndexInfo GetCalculatedSlotIndexInfo(int nShowSlotCount)
        {
            UpdateViewportPosition();

            // A viewport top still above the first row clamps to 0; otherwise its depth divided by
            // the row pitch is floored, e.g. top at -400 with padding 20 and pitch 160 gives
            // 380/160 = 2.375, so row 2.
            int nTopRowNumber =
                Mathf.FloorToInt(Mathf.Abs((m_vecTopLeft.y + Padding.top > 0 ? 0 : (m_vecTopLeft.y + Padding.top)) / (CellSize.y + Spacing.y)));

            // Rounded up so a row only partly in view at the bottom is included, e.g. bottom at
            // -1000 gives 980/160 = 6.125, so 7, used as an exclusive row bound.
            int nLastRowNumber =
                Mathf.CeilToInt(Mathf.Abs((m_vecBottomRight.y + Padding.top > 0 ? 0 : (m_vecBottomRight.y + Padding.top)) / (CellSize.y + Spacing.y)));

            int nTopRowFirstSlotIndex = m_nSlotCountX * nTopRowNumber;
            
            // Clamped to the last real item so a short list or partial final row yields no index
            // past the data, e.g. min(6*7-1, 25-1) = 24.
            int nLastSlotIndex = Mathf.Min((m_nSlotCountX * nLastRowNumber) - 1, nShowSlotCount - 1);

            return new CalculatedSlotIndexInfo(nTopRowNumber, nLastRowNumber, nTopRowFirstSlotIndex, nLastSlotIndex);
        }


        protected virtual Vector3 CalculateSlotPosition(Vector2 vecSlotPivot, int nCellIndex, int nSlotCountX, Vector2 vecCellSize, RectOffset kPadding, Vector2 vecSpacing, RectTransform kContentRectTransform)
        {
            // The index is row-major: with 6 columns, index 8 is column 2, row 1.
            int nSlotXIndex = nCellIndex % nSlotCountX;
            int nSlotYIndex = Mathf.FloorToInt(nCellIndex / nSlotCountX);

            // 이 슬롯 들어갈 위치
            // 프리팹의 피벗에 따라 이 부분이 정해져있음.
            // 프리팹의 피벗이 조정되면 이 부분도 달라짐에 유의
            float fSlotXPosition = kPadding.left + (nSlotXIndex * vecCellSize.x) + (nSlotXIndex * vecSpacing.x);
            float fSlotYPosition = kPadding.top + (nSlotYIndex * vecCellSize.y) + (nSlotYIndex * vecSpacing.y);

            // 우선, position으로 위치가 잡힌 상태이다.
            // 이제는 이걸 프리팹의 피벗 크기만큼 움직여 준다.
            fSlotXPosition += vecCellSize.x * vecSlotPivot.x;
            fSlotYPosition += vecCellSize.y * (1 - vecSlotPivot.y);

            // 여기서 생성되는 기준이 RectTransform의 가운데로 찍히고 있음에 유의!
            fSlotXPosition -= (kContentRectTransform.sizeDelta.x - (kPadding.left + kPadding.right)) * kContentRectTransform.pivot.x;
            fSlotXPosition -= kPadding.left;

            // y 값은 아래로 내려갈수록 커지도록 계산했으므로 음수로 바꿔줘야
            // 왼쪽 상단부터 아래로 나열되어 RectTransform 안에 배치된다.
            Vector3 vecSlotPosition = new Vector3(fSlotXPosition, -fSlotYPosition);

            // Traced for index 8, 6 columns, cell 150x150, spacing 10, padding 20, pivot 0.5,
            // content width 990: x = 340+75-475-20 = -80, and y = -(180+75) = -255.
            return vecSlotPosition;

        }
    }
}
