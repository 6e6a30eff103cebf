/*
 * Shows the current level of one abyss buff on an icon and, when clicked, opens a text tooltip
 * describing that level. Init stores the abyss number and buff type that both lookups use, so it
 * must run before any click. The level is read again from the world's abyss-buff state on each
 * click rather than cached.
 */
using System.Linq;
using Sirenix.Utilities;
using UnityEngine;
using UnityEngine.UI;
using Text = UnityEngine.UI.Text;
using GameData.JsonObject;

namespace UI.AbyssBuffInfoPopupComponent
{
    public class BuffIcon : MonoBehaviour
    {
        private int _abyssNumber;
        private string _buffType;

        public Text LevelText;

        public void Init(int abyssNumber, string buffType)
        {
            _abyssNumber = abyssNumber;
            _buffType = buffType;

            UpdateLevelText();
        }

        protected void UpdateLevelText()
        {
            LevelText.text = Contexts.Meta.TextService.Get("LEVEL", Contexts.World.worldInfiDgnAbyssBuff.GetBuffLevel(_buffType));
        }

        public void OnClickButton(UnityEngine.EventSystems.PointerEventData ev)
        {
            var level = Contexts.World.worldInfiDgnAbyssBuff.GetBuffLevel(_buffType);

            // At level 0 or below no tooltip opens at all.
            if (level > 0)
            {
                string headerText = Contexts.Meta.TextService.Get("DUNGEON_ABYSS_EFFECT_" + _buffType + "_NAME", level);
                string body = string.Empty;
                // Takes the first entry whose abyss number, buff type and level all match. With no
                // match the tooltip still opens, with the header and an empty body.
                AbyssBuff buffData = Contexts.GameData.GetList<AbyssBuff>().Where(item => item.abyssNo.Equals(_abyssNumber) && item.specialty.Equals(_buffType) && item.buffLevel.Equals(level)).FirstOrDefault();
                
                if (buffData != null)
                {
                    for (int i = 0; i < buffData.Effects.Count; i++)
                    {
                        PassiveEffect effect = buffData.Effects[i];
                        body += effect.GetEffectTextFull(null);
                        // Adds a newline between effect texts but not after the last one, so two
                        // effects give "A\nB".
                        body += i < buffData.Effects.Count - 1 ? "\n" : string.Empty;
                    }
                }
                FF.UIOpener.OpenTextTooltip(ev.position, headerText, body);
            }
        }
    }
}
