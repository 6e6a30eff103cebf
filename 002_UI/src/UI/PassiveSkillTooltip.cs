/*
 * Tooltip for a passive skill that holds its icon, locked panel, name, level and description
 * texts, next-level texts, and active and inactive colors, with no logic of its own.
 */
using FF;
using UnityEngine;
using UnityEngine.UI;

namespace UI {
    public class PassiveSkillTooltip : UITooltip {
        // Icon
        public GameObject IconPanel;
        protected GameObject _icon;

        // Locked
        public GameObject LockedPanel;

        // Info
        public Text NameText;
        public Text LevelText;
        public Text DescText;

        // Next Skill
        public GameObject NextSkillLevelDescPanel;
        public Text NextLevelText;
        public Text NextLevelDescText;
        
        public Color InactiveColor;
        public Color ActiveColor;
    }
}
