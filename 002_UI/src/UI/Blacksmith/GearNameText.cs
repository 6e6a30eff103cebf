/*
 * Writes a gear's display name, resolved through GameDataService.GetGearName, into a UI text
 * field.
 */
using GameData.JsonObject;
using Meta;
using UnityEngine;
using UnityEngine.UI;
using Text = UnityEngine.UI.Text;

namespace UI.Blacksmith
{
    public class GearNameText : MonoBehaviour
    {
        public Text NameText;

        public void Init(GameData.JsonObject.Gear gearData)
        {
            NameText.text = GameDataService.GetGearName(gearData);
        }
    }
}
