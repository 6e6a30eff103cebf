using System.Text;
using UnityEngine;
using Text = UnityEngine.UI.Text;

namespace UI.Unit.UnitUpperPassiveSkillInfoComponent
{
    /// <summary>
    /// Shows one level of a unit's upper passive skill: the level line and the text of each of
    /// that level's effects.
    /// </summary>
    public class SkillDescPanel : MonoBehaviour
    {
        public Text LevelText;
        public Text DescText;

        public void Init(string unitID, int level)
        {
            GameData.JsonObject.Unit unit = Contexts.GameData.GetUnit(unitID);
            var upperSkill = Contexts.GameData.GetUpperPassiveSkillV3((string)unit.upperPassiveSkillID_s, level);

            if (LevelText != null)
            {
                LevelText.text = Contexts.Meta.TextService.Get("UNIT_DETAIL_INFO_PASSIVE_SKILL_LEVEL_FORMAT", level);
            }

            StringBuilder sb = new StringBuilder();
            if (upperSkill != null)
            {
                foreach (var effect in upperSkill.Effects)
                {
                    sb.AppendLine(effect.GetEffectTextFull(null));
                }
            }
            if (DescText != null)
            {
                DescText.text = sb.ToString().TrimEnd();
            }
        }
    }
}
