/*
 * Shows an equipment thumbnail by loading a prefab from the "ui" asset group at
 * "UIImage/EquipThumbnails/<item id>". It instantiates that prefab under this object, replacing
 * any thumbnail shown before.
 */
using GameData.JsonObject;
using Meta;
using UI;
using UnityEngine;

namespace UI.Blacksmith
{
    [DisallowMultipleComponent]
    public class EquipThumbnail : MonoBehaviour
    {
        GameObject _thumbnail;
        
        public void OnSetEquipDataEvent(Item gdItem)
        {
            SetThumbnail("EquipThumbnails/" + gdItem.id);
        }
        
        public void SetThumbnail(string path)
        {
            // The old thumbnail is destroyed before loading, so a failed load leaves nothing
            // shown.
            if (_thumbnail != null)
            {
                Destroy(_thumbnail);
            }
            
            var prefab = Contexts.Meta.AssetService.LoadAssetPrefab("ui", "UIImage/" + path);
            if(prefab == null)
            {
                return;
            }
            
            _thumbnail = prefab.CreateInst(this.transform);
        }
    }
}
