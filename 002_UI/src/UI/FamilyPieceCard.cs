/*
 * Piece card for family pieces. Both Init overloads look up the Item definition, load the icon
 * named by its family ID from UIImage/FamilyPieceIcons, and set the name and count. The int
 * overload reads the item ID and count from a world inventory entity. The ValuObj overload reads
 * them from an ITM reward entry and ignores other categories.
 */
using FF;
using FF.Types.Valu;
using GameData.JsonObject;
using UnityEngine;

namespace UI
{
    public class FamilyPieceCard : PieceCard
    {
        public override void Init(int eid)
        {
            // base.Init stores the entity ID in _eid, which the lookup on the next line uses.
            base.Init(eid);
            
            WorldEntity worldEntity = ContextsExtensions.GetEntityWithId(Contexts.World, _eid);

            Item fpInfo = Contexts.Meta.GD.Get<Item>(worldEntity.worldInvenItemID.Value);

            SetThumnail(fpInfo.fpFamilyID);
            NameText.SetText(fpInfo.NameText);

            SetCountText(worldEntity.worldInvenItemCount.Value);
        }

        public override void Init(ValuObj valuObj)
        {
            if (valuObj.category != "ITM")
            {
                return;
            }
            
            Item fpInfo = Contexts.GameData.GetItem(valuObj.ITM.itemID);

            SetThumnail(fpInfo.fpFamilyID);
            NameText.SetText(fpInfo.NameText);

            SetCountText(valuObj.ITM.count);
        }

        private void SetThumnail(string familyID)
        {
            // The previous icon is destroyed before a new one loads, so repeated Init calls do not
            // stack thumbnails.
            Destroy(_thumbnail);

            string path = "UIImage/FamilyPieceIcons/";

            var piecePrefab = Contexts.Meta.AssetService.LoadAssetPrefab("ui", path + familyID);
            _thumbnail = piecePrefab.CreateInst(ThumbnailPanel);
        }
    }
}
