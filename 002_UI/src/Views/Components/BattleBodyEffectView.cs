using UnityEngine;

namespace Views.Components
{
    /// <summary>
    /// Marks an effect object on a unit's body with the ID it is tracked under and the prefab it
    /// came from (BattleUnitBodyEffectComp.AddEffect sets both).
    /// </summary>
    public class BattleBodyEffectView : MonoBehaviour
    {
        public string EffID;
        public string PrefabPath;
    }
}
