/*
 * Puts one bonus-effect icon prefab, chosen by id, inside the button's panel and replaces it only
 * when the id changes.
 */
using UI.ButtonComponents;
using UnityEngine;

namespace UI.EmbassyComponent.SkillBoardComponent
{
    public class BonusEffectIconSlot : DarkableButton
    {
        private string _iconID = string.Empty;
        private GameObject _icon;

        public void SetIcon(string iconID)
        {
            // A repeated id returns early, so a failed load is not retried for the same id.
            if (_iconID.Equals(iconID))
                return;

            _iconID = iconID;

            if (_icon != null)
            {
                Destroy(_icon);
                _icon = null;
            }

            var asset = Contexts.Meta.AssetService.LoadAssetPrefab("ui_villageembassy", "BonusEffectIcons/" + iconID);
            if (asset == null)
                return;

            _icon = asset.CreateInst(ButtonPanel.transform);
            // Moving the icon to the first sibling draws it behind the panel's other children.
            _icon.transform.SetAsFirstSibling();
        }
    }
}
