/*
 * Puts an item's localized name key into a localized text component when equipment data arrives.
 */
using GameData.JsonObject;
using UnityEngine;

namespace UI.Blacksmith
{
    [DisallowMultipleComponent]
    public class EquipNameText : MonoBehaviour
    {
        public LocalizedText Text;

        public void OnSetEquipDataEvent(Item item)
        {
            Text.SetText(item.NameText);
        }
    }
}
