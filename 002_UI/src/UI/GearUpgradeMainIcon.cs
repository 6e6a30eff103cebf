/*
 * Shows the gear being upgraded as a pooled gear icon with the gear's name. Initialize has to run
 * before SetupMainIcon, because it looks up the name from the entity ID and SetupMainIcon displays
 * it. PlayUpgradeAnimation stores the new level and fires the animator. UpdateMainIconForAnimation
 * applies that stored level. UpdateMainIconForEndAnimation opens a popup of returned resources
 * when any were set. The icon goes back to the pool on ReturnIcon or on destroy.
 */
using FF;
using FF.Res;
using System;
using System.Collections.Generic;
using UI;
using UI.Icons;
using UnityEngine;
using UnityEngine.UI;
using Utilities;

namespace UI
{
	public class GearUpgradeMainIcon : MonoBehaviour
	{
		[SerializeField]
		Transform m_kMainIconBase = null;
		[SerializeField]
		LocalizedText m_kMainIconNameText = null;
		[SerializeField]
		Animator m_kMainIconAnimator = null;

		GearIcon m_kMainIcon = null;
		WorldContext s_kWorldContext = null;
		string m_strGearName;
		int _nUpgrade = 0;
		List<AddValuResult> _addValuResults;

		public void Initialize(int nGearEntityID)
		{
			s_kWorldContext = Contexts.World;

			var gearDataInfo = ContextsExtensions.GetEntityWithId(s_kWorldContext, nGearEntityID).worldGDGear.GDGear;
			m_strGearName = Meta.GameDataService.GetGearName(gearDataInfo);
		}

		public void SetupMainIcon(string strGearID, int nUpgrade, string mcItemID)
		{

			m_kMainIcon = (GearIcon)IconPool.Instance.Get("GearIcon", null, false);
			// The icon starts at upgrade 0 and is set to the requested level by UpdateMainIcon
			// below. Its touch panel is turned off so it does not react to taps.
			m_kMainIcon.Init(strGearID, 0);
			m_kMainIcon.SetMCItemID(mcItemID);
			m_kMainIcon.SetCount(1);
			m_kMainIcon.transform.SetParent(m_kMainIconBase, false);
			m_kMainIcon.TouchPanel.SetActive(false);

			SetGearIconName(m_strGearName);
			UpdateMainIcon(nUpgrade);
		}

		void SetGearIconName(string strGearNameText)
		{
			m_kMainIconNameText.text.text = strGearNameText;
		}

		public void UpdateMainIcon(int nUpgrade)
		{
			m_kMainIcon.SetUpgrade(nUpgrade);
		}

		public void UpdateMainIconForAnimation()
		{
			UpdateMainIcon(_nUpgrade);
		}

		public void UpdateMainIconForEndAnimation()
		{
			if (_addValuResults != null)
			{
				FF.UIOpener.OpenCommonValuPopupUI("POPUP_RETURN_RESOURCE_TITLE", _addValuResults);
			}
		}

		public void SetAddValuResults(List<AddValuResult> addValuResults)
		{
			// An empty list is stored as null, so the end-of-animation popup only opens when there
			// is something to show.
			if (addValuResults != null && 0 < addValuResults.Count)
			{
				_addValuResults = addValuResults;
			}
			else
			{
				_addValuResults = null;
			}
		}

		public void PlayUpgradeAnimation(int nUpgrade)
		{
			_nUpgrade = nUpgrade;
			m_kMainIconAnimator.SetTrigger("ReinforcePlay");
		}

		public void ReturnIcon()
		{
			GameObjectPool<string, Icon>.Return(m_kMainIcon);
			m_kMainIcon = null;
		}

		private void OnDestroy()
		{
			if (m_kMainIcon != null)
			{
				ReturnIcon();
			}

			m_kMainIconBase = null;
			m_kMainIconAnimator = null;
		}
	}
}
