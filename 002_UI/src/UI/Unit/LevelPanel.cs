/*
 * Shows "lv." followed by the follow level of whatever entity the sibling WorldEntityHolder holds,
 * and keeps that text current by listening to the entity's follow level.
 */
using System.Text;
using CodeStage.AntiCheat.ObscuredTypes;
using GameData.JsonObject;
using UnityEngine;


namespace UI.Unit
{
    [RequireComponent(typeof(WorldEntityHolder))]
    public class LevelPanel : MonoBehaviour, IWorldUnitFollowLevelListener
    {
        private WorldEntityHolder _worldEntityHolder;
        public LocalizedText levelText;
        
        
        private void Awake()
        {
            _worldEntityHolder = GetComponent<WorldEntityHolder>();
            _worldEntityHolder.OnEntityReplace += OnEntitySet;
        }

        
        private void OnEntitySet(WorldEntity prevEntity)
        {
            // The listener moves from the previous entity to the new one. When the holder now
            // holds nothing, only the removal happens and the text keeps its old value.
            prevEntity?.RemoveWorldUnitFollowLevelListener(this);
            
            var entity = this._worldEntityHolder.Entity;
            if (entity == null)
                return;

            entity.AddWorldUnitFollowLevelListener(this);
            SetLevel(entity.worldUnitFollowLevel.Value);
        }
        
        
        public void SetLevel(int level)
        {
            // Level 7 gives the text "lv.7".
            levelText.SetText(new StringBuilder().Append("lv.").Append(level) + "");
        }


        public void OnWorldUnitFollowLevel(WorldEntity entity, ObscuredInt Value)
        {
            SetLevel(Value);
        }
    }
}
