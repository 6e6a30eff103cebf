/*
 * Piece card for region pieces, built like the family piece card but keyed by the Item's region
 * ID, which selects the icon under UIImage/RegionPieceIcons. Init(ValuObj) reads the item and
 * count from an ITM reward entry and ignores other categories. Init(int) reads them from the world
 * inventory entity whose ID base.Init stores.
 */
using FF;
using FF.Types.Valu;
using GameData.JsonObject;
using UnityEngine;

namespace UI
{
    public class RegionPieceCard : PieceCard
    {
        public override void Init(ValuObj valuObj)
        {
            if (valuObj.category != "ITM")
            {
                return;
            }
            
            Item rpInfo = Contexts.GameData.GetItem(valuObj.ITM.itemID);

            SetThumnail(rpInfo.rpRegionID);
            NameText.SetText(rpInfo.NameText);

            SetCountText(valuObj.ITM.count);
        }

        public override void Init(int eid)
        {
            // Stores the ID in _eid before the entity lookup that uses it.
            base.Init(eid);
            
            WorldEntity worldEntity = ContextsExtensions.GetEntityWithId(Contexts.World, _eid);

            Item rpInfo = Contexts.Meta.GD.Get<Item>(worldEntity.worldInvenItemID.Value);

            SetThumnail(rpInfo.rpRegionID);
            NameText.SetText(rpInfo.NameText);

            SetCountText(worldEntity.worldInvenItemCount.Value);
        }

        private void SetThumnail(string regionID)
        {
            // The previous icon is removed before the new one is created, so repeated Init calls
            // keep a single thumbnail.
            Destroy(_thumbnail);

            string path = "UIImage/RegionPieceIcons/";
            
            var piecePrefab = Contexts.Meta.AssetService.LoadAssetPrefab("ui", path + regionID);
            _thumbnail = piecePrefab.CreateInst(ThumbnailPanel);
        }
    }
}
