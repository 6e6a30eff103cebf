/*
 * Places one unit thumbnail prefab under this object. It takes the prefab path from unit data or
 * from a unit entity and destroys any previous instance first.
 */
using Entitas;
using GameData.JsonObject;
using Meta;
using UnityEngine;

namespace UI.UnitCard
{
  using Unit = GameData.JsonObject.Unit;
  [DisallowMultipleComponent]
  public class UnitThumbnail : MonoBehaviour
  {
    GameObject _thumbnail;

        public void OnSetUnitDataEvent(Unit gdUnit)
        {
            SetThumbnail(gdUnit.thumbnailPrefabPath);
        }

        public void OnSetUnitEntityEvent(WorldEntity entity)
        {
            SetThumbnail(entity.worldGDUnit.GDUnit.thumbnailPrefabPath);
        }
        
        public GameObject SetThumbnail(string thumbnailPrefabPath)
        {
            ClearThumbnail();

            // Keeps the text after the first '/', so "units/abc" gives "abc". With no '/', IndexOf
            // returns -1 and the whole path is used.
            var actorName = thumbnailPrefabPath.Substring(thumbnailPrefabPath.IndexOf('/') + 1);
            // If the named prefab is not found, a fixed default prefab from the same bundle is
            // loaded instead.
            var prefab = Contexts.Meta.AssetService.LoadAssetPrefab("ui_unitcardthumbnail", actorName)
                            ?? Contexts.Meta.AssetService.LoadAssetPrefab("ui_unitcardthumbnail","shirley_classic");
            _thumbnail = prefab.CreateInst(transform, false);
            
            return _thumbnail;
        }
        
        public void ClearThumbnail()
        {
            if (_thumbnail == null ) return;
            
            Destroy(_thumbnail);
            _thumbnail = null;
        }
    }
}
