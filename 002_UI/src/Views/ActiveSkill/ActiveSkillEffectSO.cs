using System.Collections.Generic;
using UnityEngine;
using Views.Effect;

namespace Views.ActiveSkill
{
    /// <summary>
    /// A skill's view effects, looked up by the unit's view ID or prefab group (the asset's name): single effects
    /// and effect groups, in the order the skill systems index them.
    /// </summary>
    public class ActiveSkillEffectSO : ScriptableObject
    {
        public List<EditableEffectData> effectDatas = new List<EditableEffectData>();
        public List<EditableEffectGroupData> effectGroupDataList = new List<EditableEffectGroupData>();
    }
}
