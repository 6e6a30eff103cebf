/*
 * Displays one reward choice in a multiple-choice reward popup: a pooled icon that opens gear
 * details or a tooltip when tapped, plus either a single select button or plus/minus count
 * controls. The click handlers do not decide the outcome themselves. They report the reward and an
 * EMultipleChoiceRewardSelectType to the owner's callback, which then calls UpdateIncrease,
 * UpdateDecrease, SetSelectCount or SetSelectMark to show its decision. Initialize must run before
 * any handler, because it stores the callback and creates the icon.
 */
using System;
using FF;
using FF.Types.Valu;
using UI.GearDetailInfoPopup;
using UI.Icons;
using UnityEngine;
using UnityEngine.UI;
using Utilities;

namespace UI.MultipleChoirceRewardPopup
{
	public class MultipleChoiceRewardInfo : MonoBehaviour
	{
		public int Index
		{
			get
			{
				return this.m_nIndex;
			}
		}

		public int SelectCount
		{
			get
			{
				return this.m_nSelectCount;
			}
		}

		/// <summary>
		/// With bOnlyInfo the row is display-only, so both the count controls and the select button
		/// are hidden. Otherwise a multiple-choice row shows the count controls and hides the
		/// select button, and a single-choice row does the reverse.
		/// </summary>
		public void Initialize(bool bOnlyInfo, int nIndex, ValuObj kValuObj, int nLimitSelectCount, bool bIsMultipleChoice, Action<ValuObj, EMultipleChoiceRewardSelectType> funcOnClickReward)
		{
			this.m_nHasRewardCount = kValuObj.ITM.count;
			this.m_nMaxPossibleSelectCount = nLimitSelectCount;
			this.m_funcOnClickReward = funcOnClickReward;
			this.m_kValuObj = kValuObj;
			this.m_nIndex = nIndex;
			this.SetRewardIcon(kValuObj);
			if (!bOnlyInfo)
			{
				this.SetCountControlObject(bIsMultipleChoice);
				this.SetSelectButtonObject(bIsMultipleChoice);
				this.SetCountText(0);
			}
			else
			{
				this.SetCountControlObject(false);
				this.m_kSelectButtonObject.SetActive(false);
			}
		}

		private void SetRewardIcon(ValuObj kValuObj)
		{
			this.m_kRewardIcon = IconPool.Instance.Get(kValuObj, this.m_kIconBase, false);
			this.m_kRewardIcon.gameObject.SetActive(true);
			this.m_kRewardIcon.TouchPanel.SetActive(true);
			// The listener captures kValuObj, so each tap opens details for this row's reward.
			// Gear items get the full gear detail popup, and every other category gets a text
			// tooltip built from the pointer event.
			this.m_kRewardIcon.PointerClickEvent.AddListener(delegate(UnityEngine.EventSystems.PointerEventData kEventData)
			{
				if (kValuObj.Category == Category.GER)
				{
					UIOpener.OpenMenuUI("ui_gear", "GearDetailInfoPopup", delegate(GameObject go)
					{
						go.GetComponent<UIGearDetailInfoPopup>().Initialize(EGearDetailInfoType.VALU_OBJ, -1, -1, kValuObj);
					});
				}
				else
				{
					UIOpener.OpenTextTooltip(kEventData, kValuObj);
				}
			});
		}

		private void SetCountControlObject(bool bIsActive)
		{
			this.m_kCountControlObject.SetActive(bIsActive);
		}

		private void SetSelectButtonObject(bool bIsMultipleChoice)
		{
			this.m_kSelectButtonObject.SetActive(!bIsMultipleChoice);
		}

		private void SetCountText(int nSelectCount)
		{
			this.m_kCountText.text = nSelectCount.ToString();
		}

		public void SetSelectCount(int nCount)
		{
			this.m_nSelectCount = nCount;
		}

		public void SetSelectMark(bool bIsActive)
		{
			this.m_kRewardIcon.SetActiveSelectedMark(bIsActive);
		}

		/// <summary>
		/// This is the single-choice path: the selected count becomes 1 before the owner is told,
		/// so its callback can already read SelectCount.
		/// </summary>
		public void OnClickSelect()
		{
			this.SetSelectCount(1);
			this.m_funcOnClickReward(this.m_kValuObj, EMultipleChoiceRewardSelectType.SINGLE_SELECT);
		}

		/// <summary>
		/// This does not change the count; the owner's callback decides whether to call
		/// UpdateIncrease.
		/// </summary>
		public void OnClickIncrease()
		{
			this.m_funcOnClickReward(this.m_kValuObj, EMultipleChoiceRewardSelectType.MULTIPLE_INCREASE);
		}

		public void UpdateIncrease()
		{
			this.m_nSelectCount++;
			this.SetCountText(this.m_nSelectCount);
		}

		public void OnClickDecrease()
		{
			this.m_funcOnClickReward(this.m_kValuObj, EMultipleChoiceRewardSelectType.MULTIPLE_DECREASE);
		}

		/// <summary>
		/// The count is clamped at zero, so decreasing from 0 gives -1, then 0, and the label shows
		/// 0.
		/// </summary>
		public void UpdateDecrease()
		{
			this.m_nSelectCount--;
			if (this.m_nSelectCount <= 0)
			{
				this.m_nSelectCount = 0;
			}
			this.SetCountText(this.m_nSelectCount);
		}

		/// <summary>
		/// The icon came from IconPool.Instance.Get in SetRewardIcon, so it is handed back to the
		/// pool rather than destroyed with this row.
		/// </summary>
		private void OnDestroy()
		{
			if (this.m_kRewardIcon != null)
			{
				GameObjectPool<string, Icon>.Return(this.m_kRewardIcon);
				this.m_kRewardIcon = null;
			}
			this.m_kIconBase = null;
			this.m_kCountControlObject = null;
			this.m_kCountText = null;
		}

		[SerializeField]
		private Transform m_kIconBase;

		[SerializeField]
		private GameObject m_kCountControlObject;

		[SerializeField]
		private Text m_kCountText;

		[SerializeField]
		private GameObject m_kSelectButtonObject;

		private Action<ValuObj, EMultipleChoiceRewardSelectType> m_funcOnClickReward;

		private ValuObj m_kValuObj;

		private Icon m_kRewardIcon;

		private int m_nMaxPossibleSelectCount;

		private int m_nHasRewardCount;

		private int m_nSelectCount;

		private int m_nIndex;
	}
}
