using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using System.Collections.Generic;
using UI.Badge;
using UI.ButtonComponents;
using GameData.JsonObject;
using UI.Icons;
using UnityEngine.Serialization;

namespace UI.ConcertHallComponnet
{
	/// <summary>
	/// Shows the relic mounted in one part of one region, or the empty-slot panel when none is
	/// mounted. The badge refreshes whenever the depot's cold relic count changes.
	/// </summary>
	public class RelicSlot : MonoBehaviour,IWorldDepotAnyColdRelicCountListener
	{

		public BaseButton RelicIconSlotButton;

		public RelicIcon RelicIcon;

		public Text RelicNameText;

		public List<Text> EffectDescTexts;

		public GameObject MountedRelicDescPanel;

		public GameObject EmptySlotDescPanel;

		public BadgeDot BadgeDot;

		protected GameEnums.Region _region;

		public GameEnums.RelicPart RelicPart;

		protected string _relicGuid;

		public RelicMountedEvent RelicMountedEvent;

		private WorldEntity _listenerE;


		/// <summary>
		/// The listener lives on its own world entity, which is destroyed together with this slot
		/// in OnDestroy.
		/// </summary>
		private void Start()
		{
			_listenerE = Contexts.World.CreateEntity();
			_listenerE.AddWorldDepotAnyColdRelicCountListener(this);
		}


		protected void OnDestroy()
		{
			if (RelicIcon.IsInitialized)
				RelicIcon.CleanUp();

			_listenerE?.RemoveWorldDepotAnyColdRelicCountListener(this,true);
			_listenerE?.Destroy();
			_listenerE = null;
		}


		/// <summary>
		/// Re-reads the slot from world state before forwarding the event, so listeners see the
		/// slot already updated.
		/// </summary>
		public void OnRelicMountedEvent(GameEnums.Region region, GameEnums.RelicPart part, string relicGuid)
		{
			SetRegion(region);
			RelicMountedEvent.Invoke(region,part,relicGuid);
		}
		
		
		/// <summary>
		/// The relic is looked up by the current _relicGuid at the moment the popup opens. Selling
		/// is hidden in this popup.
		/// </summary>
		public void OnRelicIconHoldEvent(PointerEventData eventData)
		{
			FF.UIOpener.OpenMenuUI("ui_villageconcert", "ConcertScoreDetailPopup", (go) =>
			{
				var FFPopup = go.GetComponent<RelicDetailInfoPopup>();
				var entity = Contexts.World.GetEntityWithWorldRelicGuid(_relicGuid);
				FFPopup.Init(entity.worldGDRelic.Value.id_s);
				FFPopup.SellButtonPanel.SetActive(false);
			});
		}
		
		public void SetRegion(GameEnums.Region region)
		{
			_region = region;
			
			// When no relic is mounted, the guid becomes empty, which shows the empty panel and
			// clears all texts.
			var relicE = Contexts.World.GetUserRelicIn(_region, RelicPart);
			if (relicE == null)
			{
				SetRelic(string.Empty);
				return;
			}
			
			SetRelic(relicE.worldRelicGuid.Value);
		}
		
		/// <summary>
		/// Every update step below reads _relicGuid, so it must be assigned first.
		/// </summary>
		public void SetRelic(string relicGuid)
		{
			_relicGuid = relicGuid;
			
			UpdateRelicIconSlotButton();
			UpdateRelicIcon();
			UpdateNameText();
			UpdateMountedRelicDescPanel();
			UpdateEmptySlotDescPanel();
			UpdateEffectTexts();
			UpdateBadge();
		}

		private void UpdateRelicIconSlotButton()
		{
			// The touch panel is active only while the slot is empty.
			RelicIconSlotButton.TouchPanel.SetActive(string.IsNullOrEmpty(_relicGuid));
		}

		private void UpdateRelicIcon()
		{
			// The previous icon is cleaned up before any re-init, so switching relics starts from
			// a fresh icon.
			if (RelicIcon.IsInitialized)
				RelicIcon.CleanUp();
			
			if (string.IsNullOrEmpty(_relicGuid))
			{
				RelicIcon.gameObject.SetActive(false);
				return;
			}
			RelicIcon.gameObject.SetActive(true);

			var worldE = Contexts.World.GetEntityWithWorldRelicGuid(_relicGuid);
			var gdRelic = worldE.worldGDRelic.Value;
			RelicIcon.Init(gdRelic.id_s);
		}
		
		public void UpdateNameText()
		{
			if (string.IsNullOrEmpty(_relicGuid))
			{
				RelicNameText.text = string.Empty;
				return;
			}

			var worldE = Contexts.World.GetEntityWithWorldRelicGuid(_relicGuid);
			var gdRelic = worldE.worldGDRelic.Value;
			RelicNameText.text = Contexts.Meta.TextService.Get(gdRelic.NameTextID);
			RelicNameText.color = Contexts.Meta.GetGradeColorList().GetColorForGrade(gdRelic.GradeName);
		}

		public void UpdateMountedRelicDescPanel()
		{
			MountedRelicDescPanel.SetActive(!string.IsNullOrEmpty(_relicGuid));
		}

		public void UpdateEmptySlotDescPanel()
		{
			EmptySlotDescPanel.SetActive(string.IsNullOrEmpty(_relicGuid));
		}
		
		private void UpdateEffectTexts()
		{
			if (string.IsNullOrEmpty(_relicGuid))
			{
				EffectDescTexts.ForEach((text) => { text.text = string.Empty; });
				return;
			}

			var worldE = Contexts.World.GetEntityWithWorldRelicGuid(_relicGuid);
			var gdRelic = worldE.worldGDRelic.Value;
			
			// Text fields beyond the relic's effect count are cleared, and effects beyond the
			// field count are not shown. For example, 3 fields and 2 effects leave the third field
			// blank.
			for (int i = 0 ; i < EffectDescTexts.Count ; ++i)
			{
				if (i < gdRelic.relicEffIDs_s.Count)
				{
					var pE = Contexts.GameData.GameData.GetPE(gdRelic.relicEffIDs_s[i]);
					EffectDescTexts[i].text = pE.GetEffectTextFull();
				}
				else
				{
					EffectDescTexts[i].text = string.Empty;	
				}
			}
		}


		public void UpdateBadge()
		{
			BadgeDot.SetManualOn(Contexts.World.HasBetterColdRelicFor(_region, RelicPart));
		}
		

		public void OnWorldDepotAnyColdRelicCount(WorldEntity entity, int value)
		{
			UpdateBadge();
		}
	}
}
