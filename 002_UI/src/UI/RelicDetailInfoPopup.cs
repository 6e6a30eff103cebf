/*
 * Shows every detail of one relic: its icon, name, grade, set, part, region, its own effects, its
 * set effects and backstory. It also offers a sell button. Init stores the relic id and calls each
 * Update method in turn. Every Update method fetches the relic again from game data by _relicID,
 * so any one of them can be called again on its own after Init. The set and region icons are
 * pooled objects held in fields. They are returned before they are replaced and again in
 * OnDestroy.
 */
using System.Collections.Generic;
using UI.Asset;
using UI.Icons;
using UI.Inventory;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

namespace UI
{
    public class RelicDetailInfoPopup : T2MenuUI
    {
        public RelicIcon RelicIcon;
        public Text RelicNameText;
        public Text GradeText;
        public Text SetNameText;
        public GameObject SetIconPanel;
        /// <summary>
        /// Pooled set icon; UpdateSetIconPanel replaces it and OnDestroy returns it.
        /// </summary>
        protected ObjectFromSPA _setIcon;
        public Text PartText;
        public Text RegionText;
        public GameObject RegionIconPanel;
        /// <summary>
        /// Pooled region icon; it stays empty for relics with no region.
        /// </summary>
        protected ObjectFromSPA _regionIcon;
        public List<Text> EffectDescTexts;
        public Text SetNameWithGradeText;
        public List<Text> SetEffectDescTexts;
        public Text BackstoryText;
        
        public GameObject SellButtonPanel;
        
        /// <summary>
        /// The relic shown; it is set in Init and read by every Update method and by the sell
        /// button.
        /// </summary>
        protected string _relicID;

        public override void OnAndroidBackButton()
        {
            Close();
        }

        public void Init(string relicID)
        {
            _relicID = relicID;
            // The icon is initialized once here, and UpdateRelicIcon then sets its type from the
            // same id.
            RelicIcon.Init(relicID, null);
            UpdateRelicIcon();
            UpdateRelicNameText();
            UpdateGradeText();
            UpdateSetNameText();
            UpdateSetIconPanel();
            UpdatePartText();
            UpdateRegionText();
            UpdateRegionIconPanel();
            UpdateEffectDescTexts();
            UpdateSetNameWithGradeText();
            UpdateSetEffectDescTexts();
            UpdateBackstoryText();
        }

        public void UpdateRelicIcon()
        {
            RelicIcon.SetTypeID(_relicID);
        }

        public void UpdateRelicNameText()
        {
            var relic = Contexts.GameData.Get<GameData.JsonObject.Relic>(_relicID);
            RelicNameText.text = Contexts.Meta.TextService.Get(relic.NameTextID);
        }

        public void UpdateGradeText()
        {
            var relic = Contexts.GameData.Get<GameData.JsonObject.Relic>(_relicID);
            // The grade text and its color both come from the relic's grade name, so they always
            // agree.
            GradeText.text = Contexts.Meta.TextService.Get(GameEnums.GradeConvert.ToTextID(relic.GradeName));
            GradeText.color = Contexts.Meta.GetGradeColorList().GetColorForGrade(relic.GradeName);
        }

        public void UpdateSetNameText()
        {
            var relic = Contexts.GameData.Get<GameData.JsonObject.Relic>(_relicID);
            var relicSet = Contexts.GameData.Get<GameData.JsonObject.RelicSet>((string)relic.setID_s);
            SetNameText.text = Contexts.Meta.TextService.Get(relicSet.NameTextID);
        }

        public void UpdatePartText()
        {
            var relic = Contexts.GameData.Get<GameData.JsonObject.Relic>(_relicID);
            var partType = relic.Part;
            // Only the three known parts set text; any other part leaves the previous text in
            // place.
            switch (partType)
            {
                case GameEnums.RelicPart.RA:
                    PartText.text = Contexts.Meta.TextService.Get("ITEM_MUSIC_PART_FIRST");
                    break;
                case GameEnums.RelicPart.RB:
                    PartText.text = Contexts.Meta.TextService.Get("ITEM_MUSIC_PART_MIDDLE");
                    break;
                case GameEnums.RelicPart.RC:
                    PartText.text = Contexts.Meta.TextService.Get("ITEM_MUSIC_PART_LAST");
                    break;
                default:
                    break;
            }
        }

        public void UpdateRegionText()
        {
            var relic = Contexts.GameData.Get<GameData.JsonObject.Relic>(_relicID);
            var regionID = (string)relic.region_s;
            // The text key is built from the relic's region string, so each region needs a
            // matching UNIT_REGION_ entry.
            RegionText.text =
                Contexts.Meta.TextService.Get($"UNIT_REGION_{regionID}");
        }

        public void UpdateEffectDescTexts()
        {
            var relic = Contexts.GameData.Get<GameData.JsonObject.Relic>(_relicID);
            int count = EffectDescTexts.Count;
            // The number of text slots sets how many effects can show. With three slots and two
            // effects, slots 0 and 1 get effect text and slot 2 is cleared. Effects beyond the
            // slot count are not shown.
            for (int i = 0; i < count; i++)
            {
                if (i < relic.relicEffIDs_s.Count)
                {
                    var passiveEffect = Contexts.GameData.GameData.GetPE((string) relic.relicEffIDs_s[i]);
                    EffectDescTexts[i].text = passiveEffect.GetEffectTextFull();
                }
                else
                {
                    EffectDescTexts[i].text = string.Empty;
                }
            }
        }

        public void UpdateSetNameWithGradeText()
        {
            var relic = Contexts.GameData.Get<GameData.JsonObject.Relic>(_relicID);
            var relicSet = Contexts.GameData.Get<GameData.JsonObject.RelicSet>((string)relic.setID_s);
            var relicSetName = Contexts.Meta.TextService.Get(relicSet.NameTextID);
            var gradeName = Contexts.Meta.TextService.Get(GameEnums.GradeConvert.ToTextID(relic.GradeName));
            // The set name and the grade name are passed as the two arguments of the formatted
            // text, and the color follows the grade.
            SetNameWithGradeText.text = Contexts.Meta.TextService.Get("POPUP_INFO_MUSIC_SET_EFFECT_NAME", relicSetName, gradeName);
            SetNameWithGradeText.color = Contexts.Meta.GetGradeColorList().GetColorForGrade(relic.GradeName);
        }

        public void UpdateSetEffectDescTexts()
        {
            var relic = Contexts.GameData.Get<GameData.JsonObject.Relic>(_relicID);
            var relicSet = Contexts.GameData.Get<GameData.JsonObject.RelicSet>((string)relic.setID_s);
            int count = SetEffectDescTexts.Count;
            // Works like the relic's own effects: extra slots are cleared and effects beyond the
            // slot count are not shown.
            for (int i = 0; i < count; i++)
            {
                if (i < relicSet.Effects.Count)
                {
                    SetEffectDescTexts[i].text = relicSet.Effects[i].GetEffectTextFull();
                }
                else
                {
                    SetEffectDescTexts[i].text = string.Empty;
                }
            }
        }

        public void UpdateBackstoryText()
        {
            var relic = Contexts.GameData.Get<GameData.JsonObject.Relic>(_relicID);
            BackstoryText.text = Contexts.Meta.TextService.Get(relic.BackstoryTextID);
        }

        public void UpdateSetIconPanel()
        {
            // The previous icon is returned first, so repeated calls do not pile icons up in the
            // panel.
            SPAPool.Return(ref _setIcon);
            var relic = Contexts.GameData.Get<GameData.JsonObject.Relic>(_relicID);
            var relicSet = Contexts.GameData.Get<GameData.JsonObject.RelicSet>((string)relic.setID_s);
            // The icon prefab is chosen by the relic's icon id under the given folder; if the pool
            // finds nothing, nothing is activated.
            _setIcon = SPAPool.GetUI("ui_icon", $"IconComponent/ScoreIconComponent/WisemanIcons/{relic.WisemanIconID}",
                SetIconPanel.transform);
            if (_setIcon != null)
            {
                _setIcon.gameObject.SetActive(true);
            }
        }

        public void UpdateRegionIconPanel()
        {
            // Returning first also clears the old icon when the new relic has no region.
            SPAPool.Return(ref _regionIcon);
            var relic = Contexts.GameData.Get<GameData.JsonObject.Relic>(_relicID);
            if (relic.Region != GameEnums.Region.NONE)
            {
                _regionIcon =
                    SPAPool.GetUI("ui_icon",
                        string.Format("IconComponent/UnitIconComponent/RegionIcons/{0}", relic.region_s),
                        RegionIconPanel.transform);
                if (_regionIcon != null)
                {
                    _regionIcon.gameObject.SetActive(true);
                }
            }
        }

        public void OnClickSellButton()
        {
            FF.UIOpener.OpenMenuUI("ui_inven", "InventorySellPopup", go =>
            {
                // The sell popup receives this popup's Close, so it can close the detail view when
                // it is done.
                go.GetComponent<InventoryItemSellPopup>().Initialize(_relicID, Close);
            });
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            SPAPool.Return(ref _setIcon);
            SPAPool.Return(ref _regionIcon);
            // The relic icon is cleaned up only if it was initialized, which Init does.
            if(RelicIcon.IsInitialized)
                RelicIcon.CleanUp();
        }
    }
}
