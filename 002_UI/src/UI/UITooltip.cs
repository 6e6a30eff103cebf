/*
 * Holds the shared helpers that tooltips use to pick an anchor point and a pivot.
 * GetTooltipPivotByScreenQuadrant turns a screen position into a corner type. GetTooltipPivot
 * turns a type into a normalized pivot, and GetTooltipPosition turns a type into a point taken
 * from an input area's offsets. CloseTooltip hides the tooltip without destroying it.
 */
using System.Collections.Generic;
using FF;
using UnityEngine;
using UnityEngine.UI;

namespace UI
{
	/// <summary>
	/// UI용 툴팁 추상 클래스
	/// </summary>
	public abstract class UITooltip : MonoBehaviour
	{
		/// <summary>
		/// 실제 툴팁 영역
		/// </summary>
		[SerializeField]
		protected RectTransform m_kTooltipTransform;


		/// <summary>
		/// 요약
		/// 입력 영역 객체의 위치 좌표에 맞는 툴팁 위치를 구해주는 함수
		/// </summary>
		protected Vector2 GetTooltipPosition(RectTransform kInputAreaTransform, ETooltipPivotType eTargetPivot)
		{
			Vector2 retVector = new Vector2();

			// Each axis has three candidates: the minimum offset, the midpoint and the maximum
			// offset. With offsetMin (10, 20) and offsetMax (110, 60), TOP_RIGHT gives (110, 60)
			// and CENTER gives (60, 40).
			List<float> listX = new List<float>()
			{
				kInputAreaTransform.offsetMin.x,
				(kInputAreaTransform.offsetMin.x + kInputAreaTransform.offsetMax.x) * 0.5f,
				kInputAreaTransform.offsetMax.x
			};

			List<float> listY = new List<float>()
			{
				kInputAreaTransform.offsetMin.y,
				(kInputAreaTransform.offsetMin.y + kInputAreaTransform.offsetMax.y) * 0.5f,
				kInputAreaTransform.offsetMax.y
			};

			// Each type pairs one x candidate with one y candidate: LEFT takes index 0, CENTER 1
			// and RIGHT 2 for x, and BOTTOM 0, CENTER 1 and TOP 2 for y. An unknown type returns
			// (0, 0).
			switch (eTargetPivot)
			{
				case ETooltipPivotType.TOP_LEFT:
					retVector = new Vector2(listX[0], listY[2]);
					break;
				case ETooltipPivotType.TOP_CENTER:
					retVector = new Vector2(listX[1], listY[2]);
					break;
				case ETooltipPivotType.TOP_RIGHT:
					retVector = new Vector2(listX[2], listY[2]);
					break;
				case ETooltipPivotType.CENTER_LEFT:
					retVector = new Vector2(listX[0], listY[1]);
					break;
				case ETooltipPivotType.CENTER:
					retVector = new Vector2(listX[1], listY[1]);
					break;
				case ETooltipPivotType.CENTER_RIGHT:
					retVector = new Vector2(listX[2], listY[1]);
					break;
				case ETooltipPivotType.BOTTOM_LEFT:
					retVector = new Vector2(listX[0], listY[0]);
					break;
				case ETooltipPivotType.BOTTOM_CENTER:
					retVector = new Vector2(listX[1], listY[0]);
					break;
				case ETooltipPivotType.BOTTOM_RIGHT:
					retVector = new Vector2(listX[2], listY[0]);
					break;
				default:
					break;
			}

			return retVector;
		}

		/// <summary>
		/// 요약
		/// 툴팁 피벗 타입을 피벗 값으로 바꿔주는 함수
		/// </summary>
		protected Vector2 GetTooltipPivot(ETooltipPivotType eTooltipPivot)
		{
			Vector2 retVector = new Vector2();

			// Pivots are normalized: 0 is left or bottom and 1 is right or top. An unknown type
			// gives (0, 0), the bottom-left pivot.
			switch (eTooltipPivot)
			{
				case ETooltipPivotType.TOP_LEFT:
					retVector = new Vector2(0.0f, 1.0f);
					break;
				case ETooltipPivotType.TOP_CENTER:
					retVector = new Vector2(0.5f, 1.0f);
					break;
				case ETooltipPivotType.TOP_RIGHT:
					retVector = new Vector2(1.0f, 1.0f);
					break;
				case ETooltipPivotType.CENTER_LEFT:
					retVector = new Vector2(0.0f, 0.5f);
					break;
				case ETooltipPivotType.CENTER:
					retVector = new Vector2(0.5f, 0.5f);
					break;
				case ETooltipPivotType.CENTER_RIGHT:
					retVector = new Vector2(1.0f, 0.5f);
					break;
				case ETooltipPivotType.BOTTOM_LEFT:
					retVector = new Vector2(0.0f, 0.0f);
					break;
				case ETooltipPivotType.BOTTOM_CENTER:
					retVector = new Vector2(0.5f, 0.0f);
					break;
				case ETooltipPivotType.BOTTOM_RIGHT:
					retVector = new Vector2(1.0f, 0.0f);
					break;

				default:
					break;
			}

			return retVector;
		}


		/// <summary>
		/// 요약
		/// 화면 좌표에 따른 툴팁을 raycaster 설정에 따라, pivot을 상황에 맞게 하기 위해서 사분면을 계산해주는 함수
		/// 기본 값은 가운데. 왼쪽하단을 기준으로 툴팁이 생성됨
		/// </summary>
		protected ETooltipPivotType GetTooltipPivotByScreenQuadrant(Vector2 vecInputPosition)
		{
			ETooltipPivotType retPivot = ETooltipPivotType.CENTER;

			int widthScreen = Screen.width;
			int heightScreen = Screen.height;

			// Integer halves of the screen size. On a 1080 by 1920 screen the center is (540,
			// 960), and a touch exactly there counts as right and top, giving TOP_RIGHT.
			int widthScreenCenter = widthScreen / 2;
			int heightScreenCenter = heightScreen / 2;

			//좌상단
			if ((0 <= vecInputPosition.x && vecInputPosition.x < widthScreenCenter)
			    && (heightScreenCenter <= vecInputPosition.y && vecInputPosition.y <= heightScreen))
			{
				retPivot = ETooltipPivotType.TOP_LEFT;
			}
			//우상단
			else if ((widthScreenCenter <= vecInputPosition.x && vecInputPosition.x <= widthScreen)
			         && (heightScreenCenter <= vecInputPosition.y && vecInputPosition.y <= heightScreen))
			{
				retPivot = ETooltipPivotType.TOP_RIGHT;
			}
			//좌하단
			else if ((0 <= vecInputPosition.x && vecInputPosition.x < widthScreenCenter)
			         && (0 <= vecInputPosition.y && vecInputPosition.y < heightScreenCenter))
			{
				retPivot = ETooltipPivotType.BOTTOM_LEFT;
			}
			//우하단
			else if ((widthScreenCenter <= vecInputPosition.x && vecInputPosition.x <= widthScreen)
			         && (0 <= vecInputPosition.y && vecInputPosition.y < heightScreenCenter))
			{
				retPivot = ETooltipPivotType.BOTTOM_RIGHT;
			}
			else
			{
				// Only positions outside the screen rectangle reach this branch; they keep the
				// CENTER result.
				UnityEngine.Debug.Log("이 로그가 찍힌다면 사분면 스크린 좌표 계산이 잘못 되었다는 뜻");
			}

			// Only the four corner types and CENTER can come out of this method.
			return retPivot;
		}

		/// <summary>
		/// UITooltip을 숨기는 함수
		/// </summary>
		public virtual void CloseTooltip()
		{
			// The tooltip is only deactivated, so it can be shown again without being rebuilt.
			gameObject.SetActive(false);
		}

		/// <summary>
		/// 요약
		/// Destroy
		/// 요약
		/// 해제
		/// </summary>
		protected virtual void OnDestroy()
		{
			m_kTooltipTransform = null;
		}
	}
}
