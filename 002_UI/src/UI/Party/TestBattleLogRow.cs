/*
 * Renders one battle log entry from a logger entity and works out the filter id that the log popup
 * groups rows by. The first of the damage, dodge or protect components present supplies the text,
 * timestamp, filter id and team color.
 */
using Battle.Logger;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Party
{
    public class TestBattleLogRow : MonoBehaviour
    {
        public Image panelImg;
        public Color attackColor;
        public Color hitColor;

        private string _filterID;
        public string FilterID
        {
            get
            {
                return _filterID;
            }
        }

        public void SetLogRow(BattleEntity loggerDataE)
        {
            DataInstComponent dataComp = null;
            if (loggerDataE.hasBattleLoggerDamage)
            {
                dataComp = loggerDataE.battleLoggerDamage;
            }
            else if (loggerDataE.hasBattleLoggerDodge)
            {
                dataComp = loggerDataE.battleLoggerDodge;
            }
            else if (loggerDataE.hasBattleLoggerProtect)
            {
                dataComp = loggerDataE.battleLoggerProtect;
            }

            // With none of the three components, the row is left unchanged and FilterID stays
            // null.
            if (dataComp == null)
            {
                return;
            }

            // No attacker gives GLOBAL_SKILL, and an attacker that is not monster-type gives its
            // own unit id. A monster-type attacker gives the target's id instead.
            if (dataComp.AttackerUnit == null)
            {
                _filterID = "GLOBAL_SKILL";
            }
            else if (!dataComp.AttackerUnit.IsMonsterTypeAnim())
            {
                _filterID = dataComp.AttackerUnit.id_s;
            }
            else
            {
                _filterID = dataComp.TargetUnit.id_s;
            }

            gameObject.FindDeepChild("Text").GetComponent<LocalizedText>().SetText(dataComp.GetText());
            gameObject.FindDeepChild("Timestamp").GetComponent<LocalizedText>().SetText(dataComp.GetTimestamp());

            // User team attacks use attackColor; any other team uses hitColor.
            panelImg.color = dataComp.AttackerTeam == GameEnums.TeamType.User ? attackColor : hitColor;
        }
    }
}
