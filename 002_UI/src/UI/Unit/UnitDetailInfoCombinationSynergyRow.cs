/*
 * Displays one synergy entry of a unit's detail view and raises a click event. Init stores the
 * synergy ID, replaces the spawned icon prefab and sets the localized name from the Synergy game
 * data. CleanUp destroys the icon, blanks the name and drops every click subscriber.
 */
using FF;
using GameData;
using GameData.JsonObject;
using Meta;
using UnityEngine;
using System;

namespace UI.Unit
{
	public class UnitDetailInfoCombinationSynergyRow : MonoBehaviour
	{
		public string SynergyID { get; private set; }

		public GameObject SynergyIconPanel;
		private GameObject _synergyIcon;
		public LocalizedText SynergyNameText;
		
		public event EventHandler ClickEvent;
		
		public void OnClickEvent()
		{
			// The event is invoked without a null check, and CleanUp leaves an empty handler
			// subscribed so that this call still has a target.
			ClickEvent(this, EventArgs.Empty);
		}
		
		public void CleanUp()
		{
			UnsetSynergyIcon();
			SynergyNameText.SetText(string.Empty);
			ClickEvent = null;
			ClickEvent += delegate (object sender, EventArgs args) { };
		}
		
		public void Init(string synergyID)
		{
			SynergyID = synergyID;
			UpdateSynergyIcon();
			UpdateSynergyNameText();
		}

		private void UpdateSynergyNameText()
		{
			Synergy synergy = Contexts.GameData.Get<Synergy>(SynergyID);
			SynergyNameText.SetText(synergy.NameTextID);
		}
		
		private void UpdateSynergyIcon()
		{
			UnsetSynergyIcon();
			Synergy synergy = Contexts.GameData.Get<Synergy>(SynergyID);
			
			var asset = Contexts.Meta.AssetService.LoadAssetPrefabUI(synergy.iconPrefabPath);
			if (asset != null)
			{
				_synergyIcon = asset.CreateInst(SynergyIconPanel.transform);
			}
		}
		
		private void UnsetSynergyIcon()
		{
			if (_synergyIcon == null) return;
			Destroy(_synergyIcon);
			_synergyIcon = null;
		}
	}
}
