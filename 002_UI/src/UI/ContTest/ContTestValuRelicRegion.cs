/*
 * Fills a test window with one row for each relic set in a chosen region. SetRegion sets the title
 * and filters every RelicSet in game data by its Region. It then creates a RelicSetRow prefab
 * under RelicSetRows for each match and hands it the set, and the row builds its own relic
 * buttons.
 */
using System.Collections.Generic;
using Entitas;
using Entitas.Unity;
using FF.Res;
using GameData.JsonObject;
using GameEnums;
using FENVOLIA.Backend;
using Spine;
using UI.ContTest;
using UnityEngine;
using UnityEngine.Purchasing;
using UI;
using UnityEngine.UI;
using Region = GameEnums.Region;
using Text = UnityEngine.UI.Text;
using Object = System.Object;

namespace UI.ContTest
{
    public class ContTestValuRelicRegion: ContTestWindowBase
    {
        /// <summary>
        /// Region last passed to SetRegion.
        /// </summary>
        Region _region;
        
        public Text TitleText;
        public GameObject RelicSetRows;
        
        public void SetRegion(Region region)
        {
            _region = region;
            TitleText.text = $"Relics in {region}";

            // When no set matches, FindAll returns an empty list, so only the title changes.
            List<RelicSet> l = Contexts.GameData.GetList<RelicSet>().FindAll(e => e.Region == region);
            
            foreach (RelicSet relicSet in l)
            {
                GameObject relicSetRowGo = Contexts.Meta.AssetService.LoadAssetPrefab("ui_conttest", "Valu/RelicSetRow").CreateInst(RelicSetRows.transform, false);
                ContTestValuRelicSetRow relicSetRow = relicSetRowGo.GetComponent<ContTestValuRelicSetRow>();
                relicSetRow.SetupRelicSet(relicSet);
            }
        }
    }
}
