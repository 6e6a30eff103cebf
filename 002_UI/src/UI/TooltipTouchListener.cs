using FF;
using UnityEngine;
using UnityEngine.EventSystems;

namespace UI
{
	/// <summary>
	/// UI 화면에서 설명 텍스트가 있는 객체를 터치했을 때 UI를 열도록 하는 리스너 추상 클래스
	/// 구현 클래스에서는 띄우고자 하는 툴팁의 종류에 맞게 OpenTooltip 함수 구현
	/// </summary>
	public abstract class TooltipTouchListener : MonoBehaviour, IPointerClickHandler
	{
		/// <summary>
		/// Captured in Awake, so a UIBattle created later is not seen here.
		/// </summary>
		protected UIBattle s_kUIBattle;


		/// <summary>
		/// UI 화면에서 설명 텍스트가 있는 객체를 터치했을 때 UI를 여는 함수
		/// </summary>
		/// <param name="vecInputPosition">입력 좌표</param>
		protected abstract void OpenTooltip(Vector3 vecInputPosition);


		/// <summary>
		/// 스크립트 인스턴스가 로드될 때 호출되는 함수
		/// </summary>
		protected virtual void Awake()
		{
			s_kUIBattle = UIBattle.Instance;
		}

		/// <summary>
		/// 유닛 화면에서 터치(클릭)시 호출되는 함수
		/// </summary>
		/// <param name="pointerEventData">PointerEventData</param>
		public void OnPointerClick(PointerEventData pointerEventData)
		{
			// Uses the press position, not the release position, so a drag still anchors at the
			// first touch.
			OpenTooltip(pointerEventData.pressPosition);
		}

		/// <summary>
		/// 요약
		/// Destroy
		/// 요약
		/// 해제
		/// </summary>
		protected virtual void OnDestroy()
		{
			// Dropped on destroy so the listener holds no reference to the battle UI.
			s_kUIBattle = null;
		}
	}
}
