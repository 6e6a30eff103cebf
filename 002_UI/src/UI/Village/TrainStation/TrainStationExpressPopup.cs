/*
 * Confirmation popup shown before an express gacha run. Initialize stores the menu, the run and
 * the confirm callback. It writes the description with a try count of 1 or 10 and shows the cost
 * from the value object. Confirming can record a flag for today, then closes the popup and passes
 * the stored menu and run to the callback.
 */
using UnityEngine;
using UnityEngine.UI;
using GameData.JsonObject;
using FF.Types.Valu;
using Utilities;

namespace UI.Village.TrainStation
{
	public class TrainStationExpressPopup : T2MenuUI
	{
		[SerializeField]
		LocalizedText m_kDescriptionText;

		[SerializeField]
		private CostBoard CostBoard;

		private System.Action<GachaMenu, GachaRun> m_funcOnClickExpressButton;
		private bool m_bIsCheckNotShowToday = false;
		private GachaMenu _gdGachaMenu;
		private GachaRun _gdGachaRun;

		public void Initialize(ETrainStationGachaButtonType eType, System.Action<GachaMenu, GachaRun> funcOnClickExpressButton, ValuObj kValuObj, GachaMenu gdGachaMenu, GachaRun gdGachaRun)
		{
			m_funcOnClickExpressButton = funcOnClickExpressButton;

			_gdGachaMenu = gdGachaMenu;
			_gdGachaRun = gdGachaRun;

			// Any type other than GACHA_ONE_TIME counts as 10 tries.
			var nTryCount = eType == ETrainStationGachaButtonType.GACHA_ONE_TIME ? 1 : 10;
			
			SetDescriptionText("POPUP_EXPRESS_DESC", nTryCount);
			SetPriceIconImage(kValuObj);
		}
		
		void SetDescriptionText(string strTextID, int nTryCount)
		{
			m_kDescriptionText.SetText(strTextID, nTryCount);
		}

		void SetPriceIconImage(ValuObj kValuObj)
		{
			// Currency costs pass type and count; item costs pass the whole value object. Other
			// categories leave the cost board unchanged.
			switch(kValuObj.Category)
			{
				case Category.CRN:
					this.CostBoard.SetCost(kValuObj.CRN.Type, kValuObj.GetCount(), false);
					break;
				case Category.ITM:
					this.CostBoard.SetCostValu(kValuObj,false);
					break;
			}
		}
		
		public void OnClickCheckNotShowTodayButton()
		{
			// Each click flips the flag, so an even number of clicks leaves it off.
			m_bIsCheckNotShowToday = !m_bIsCheckNotShowToday;
		}
		
		public void OnClickStartExpressButton()
		{
			if (m_bIsCheckNotShowToday)
			{
				// Saved only on confirm; closing the popup does not save the choice.
				Contexts.World.SetUserConfigBoolForToday("ucfg#b#no_gacha_express_confirm_popup", true);
			}
			
			// The popup closes before the callback runs the gacha.
			Close();
			m_funcOnClickExpressButton(_gdGachaMenu, _gdGachaRun);
		}
		
		public void OnClickCloseButton()
		{
			Close();
		}
		
		
		public override void OnAndroidBackButton()
		{
			OnClickCloseButton();
		}
		
		protected override void OnDestroy()
		{
			base.OnDestroy();

			m_kDescriptionText = null;

			m_funcOnClickExpressButton = null;
			
			CostBoard = null;

			m_bIsCheckNotShowToday = false;
		}
	}
}
