using FF;
using UI;
using UnityEngine;

namespace UI
{
	/// <summary>
	/// UI 화면에서 설명 텍스트가 있는 객체를 터치했을 때 UI를 열도록 하는 리스너 클래스
	/// 텍스트 1개 표시
	/// </summary>
	public class TextTooltipTouchListener : TooltipTouchListener
	{
		/// <summary>
		/// A text ID, looked up when the tooltip opens. Its text is passed as the third argument with
		/// an empty second one.
		/// </summary>
		[SerializeField]
		public string m_strTooltipTextID = string.Empty;


		protected override void OpenTooltip(Vector3 vecInputPosition)
		{
			FF.UIOpener.OpenTextTooltip(vecInputPosition, string.Empty, Contexts.Meta.TextService.Get(m_strTooltipTextID));
		}

		protected override void OnDestroy()
		{
			base.OnDestroy();

			// Cleared after base cleanup.
			m_strTooltipTextID = string.Empty;
		}
	}
}
