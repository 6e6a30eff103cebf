/*
 * Builds one row for a relic set: the localized set name plus one relic button per relic. Each
 * button is created from the RelicButton prefab under RelicButtons and filled through SetRelic.
 */
using GameData.JsonObject;
using UI.ContTest;
using UnityEngine;
using UnityEngine.UI;
using Text = UnityEngine.UI.Text;

namespace UI.ContTest
{
    public class ContTestValuRelicSetRow: MonoBehaviour
    {
        public Text RelicSetName;
        public GameObject RelicButtons;
        
        public void SetupRelicSet(RelicSet dRelicSet)
        {
            RelicSetName.text = Contexts.Meta.TextService.Get(dRelicSet.NameTextID);

            // Buttons appear in the order of RelicsInSet.
            foreach (Relic relic in dRelicSet.RelicsInSet)
            {
                GameObject relicButtonGo = Contexts.Meta.AssetService.LoadAssetPrefab("ui_conttest", "Valu/RelicButton").CreateInst(RelicButtons.transform, false);
                ContTestValuRelicButton relicButton = relicButtonGo.GetComponent<ContTestValuRelicButton>();
                relicButton.SetRelic(relic); 
            }
        }
    }
}
