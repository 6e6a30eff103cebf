using FF;
using GameData.JsonObject;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Blacksmith
{
    /// <summary>
    /// Shows the inventory count of one equipment entity and follows later count changes for that
    /// entity only.
    /// </summary>
    public class EquipCount : MonoBehaviour, IWorldInvenAnyItemCountListener
    {
        public Text Text;
        public string Format;
        private WorldEntity _equipEntity;

        void Awake()
        {
            Contexts.World.worldListenerUIEntity.AddWorldInvenAnyItemCountListener(this);
        }

        private void OnDestroy()
        {
            Contexts.World.worldListenerUIEntity.RemoveWorldInvenAnyItemCountListener(this);
        }

        public void SetEquipEntityEvent(WorldEntity equipEntity)
        {
            _equipEntity = equipEntity;
            OnSetEquipEntityEvent();
        }

        void OnSetEquipEntityEvent()
        {
            // _equipEntity must be set before this runs; a null entity throws here.
            SetCount(_equipEntity.worldInvenItemCount.Value);
        }

        public void SetEquipDataEvent(Item gdItem)
        {
            // Item data has no inventory entity, so the count is shown as 1.
            SetCount(1);
        }

        public void SetCount(int value)
        {
            Text.text = string.Format(Format, value);
        }

        public void OnWorldInvenAnyItemCount(WorldEntity entity, int Value)
        {
            // The listener fires for every item, so updates for other entities are ignored.
            if (entity != _equipEntity)
                return;
            SetCount(_equipEntity.worldInvenItemCount.Value);
        }
    }
}
