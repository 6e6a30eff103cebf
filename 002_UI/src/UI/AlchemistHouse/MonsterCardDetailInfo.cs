/*
 * Fills a detail menu for one monster card item. Init stores the item id and its owned count, then
 * rebuilds the thumbnail and type icon prefabs under their panels, fills the name, count and
 * usable-target texts, and sets which ability rows are shown. The created prefab instances are
 * kept in private fields, so each update destroys the previous instance before making a new one.
 * OnDestroy destroys them and blanks the texts.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace UI.AlchemistHouse
{
	[System.Obsolete]
	public class MonsterCardDetailInfo : T2MenuUI {

		/// <summary>
		/// Rows are assigned in the inspector, and each row shows one ability line.
		/// </summary>
		[System.Serializable]
		public class AbilityPanel {
			[SerializeField]
			public List<AbilityRow> AbilityRowList;
			[System.Serializable]
			public class AbilityRow {
				public GameObject Panel;
				public LocalizedText DescText;
			}
		}

		protected string _itemID;
		protected int _count;
		
		public GameObject ThumbnailPanel;
		private GameObject _thumbnail;

		public GameObject TypeIconPanel;
		private GameObject _typeIcon;

		public Text CountText;
		public Text NameText;

		public LocalizedText UsableTargetText;

		public AbilityPanel MonsterAbilityPanel;
			
		public GameObject MainPanel;

		public GameObject ALCHEMIST_HOUSE_SIXTH_PHASE_HelpText;

		public AnimationButton CloseButton;
		
		public virtual void Init(string itemID)
		{
			_itemID = itemID;		
			// The count is read once here and does not follow later inventory changes while the
			// menu is open.
			_count = Contexts.World.GetInvenItemCount(_itemID);
			
			UpdateThumbnailPanel();
			UpdateTypeIconPanel();
			UpdateNameText();
			UpdateCountText();
			UpdateUsableTargetText();
				
			UpdateMonsterAbilityPanel();
		}

		private void UpdateUsableTargetText()
		{
			Contexts.GameData.GetItem(_itemID);
			UsableTargetText.SetText("MONSTER_CARD_DETAIL_INFO_USABLE_TARGET_GEAR");
		}

		protected override void OnDestroy()
		{
			base.OnDestroy();
			DestroyGameObject(ref _thumbnail);
			DestroyGameObject(ref _typeIcon);
			CountText.text = string.Empty;
			NameText.text = string.Empty;
		}

		public override void OnAndroidBackButton()
		{
			Close();
		}

		private void UpdateCountText()
		{
			// A zero count shows blank text rather than "x0"; a count of 3 shows "x3".
			if (_count == 0)
			{
				CountText.text = string.Empty;
				return;
			}
			
			CountText.text = string.Format("x{0}", _count);
		}

		private void UpdateNameText()
		{
			GameData.JsonObject.Item item = Contexts.GameData.GetItem(_itemID);
			NameText.text = item.NameText;
		}

		private void UpdateTypeIconPanel()
		{
			DestroyGameObject(ref _typeIcon);
			InstantiateUIGameObject(TypeIconPanel, ref _typeIcon, "Common/MonsterCardIcon/CommonMonsterIcon");
		}

		private void UpdateThumbnailPanel()
		{
			DestroyGameObject(ref _thumbnail);
			// The thumbnail prefab path ends in the item id itself, so each card needs a prefab
			// named after its id.
			InstantiateUIGameObject(ThumbnailPanel, ref _thumbnail, string.Format("Common/MonsterCardIcon/{0}", _itemID));
		}

		protected void UpdateMonsterAbilityPanel()
		{

			// With no item id, every row is hidden.
			if (_itemID == null)
			{
				for (int i = 0; i < MonsterAbilityPanel.AbilityRowList.Count; i++)
				{
					MonsterAbilityPanel.AbilityRowList[i].Panel.SetActive(false);
				}
			}
			else
			{
				GameData.JsonObject.Item item = Contexts.GameData.GetItem(_itemID);
                List<string> equipAbilityText = new List<string>();

                foreach (string ecEffectID in item.ecEffectIDs)
                {
                    equipAbilityText = new List<string>();
                }

                for (int i = 0; i < MonsterAbilityPanel.AbilityRowList.Count; i++)
				{
					var abilityRow = MonsterAbilityPanel.AbilityRowList[i];
					// Row i is shown only when a text exists for it: with 2 texts and 4 rows, rows
					// 0 and 1 show and rows 2 and 3 hide.
					abilityRow.Panel.SetActive(i < equipAbilityText.Count);

					if (i < equipAbilityText.Count)
					{
                        abilityRow.DescText.SetText(equipAbilityText[i]);
					}
				}
			}
		}

		/// <summary>
		/// If the prefab does not load, go is left as it was. Callers destroy it first, so it stays
		/// null and the panel stays empty.
		/// </summary>
		protected void InstantiateUIGameObject(GameObject panel, ref GameObject go, string prefabPath)
		{
			Meta.PrefabAsset prefabAsset = Contexts.Meta.AssetService.LoadAssetPrefabUI(prefabPath);
			if (prefabAsset == null)
			{
				return;
			}
			
			go = prefabAsset.CreateInst(panel.transform, false);
		}
		
		/// <summary>
		/// Nulling the reference makes repeated calls, such as from OnDestroy after an update, do
		/// nothing.
		/// </summary>
		protected void DestroyGameObject(ref GameObject go)
		{
			if (go == null)
			{
				return;
			}
			Destroy(go);
			go = null;
		}
	}
}
