using System.Collections.Generic;
using UnityEngine;
using Views.Config;
using Views.Effect;

namespace Views.ActiveSkill
{
    /// <summary>
    /// The effects of one unit's active skill, named after the unit's ViewID or PrefabGroup:
    /// single effects by index and effect groups.
    /// </summary>
    [CreateAssetMenu(fileName = "New ActiveSkillEffectSO", menuName = "ProjectFF/ActiveSkillEffectSO", order = 2)]
    public class ActiveSkillEffectSO : AssetSOBase
    {
        public List<EditableEffectData> effectDatas = new List<EditableEffectData>();
        public List<EditableEffectGroupData> effectGroupDataList = new List<EditableEffectGroupData>();
    }
}
