/*
 * Maps a valuable's category to the location of its thumbnail icon. One method gives the asset
 * bundle name for each category. The other looks up the image path in the matching game data
 * table, using the valuable's id field for that category.
 */
using GameData.JsonObject;
using System;
using UnityEngine;

namespace FF.Types.Valu {
  public static partial class ValuObjUtil {
    public static string GetIconThumbnailAssetBundleName(this ValuObj valuObj) {
      switch (valuObj.Category) {
        case Category.CRN:
          return "ui_currencythumbnail";
        case Category.ITM:
          return "ui_itemthumbnail";
        case Category.UNT:
          return "ui_uniticonthumbnail";
        case Category.GER:
          return "ui_geariconthumbnail";
        case Category.RLC:
          return "ui_relicthumbnail";
        case Category.Etc:
          return "ui_etcthumbnail";
        // A category outside the six handled here throws, so a new category needs a case in both
        // methods.
        default:
          throw new NotImplementedException($"valuable category {valuObj.Category}");
      }
    }

    public static string GetIconThumbnailPath(this ValuObj valuObj) {
      switch (valuObj.Category) {
        case Category.CRN:
          return Contexts.GameData.Get<Currency>(valuObj.CRN.type).IconImagePath;
        case Category.ITM:
          return Contexts.GameData.Get<Item>(valuObj.ITM.itemID).ThumbnailPath;
        case Category.UNT:
          return Contexts.GameData.Get<Unit>(valuObj.UNT.unitID).GetIconThumbnailImagePath();
        case Category.GER:
          return Contexts.GameData.Get<Gear>(valuObj.GER.gearID).IconImagePath;
        case Category.RLC:
          return Contexts.GameData.Get<Relic>(valuObj.RLC.typeID).RelicIconImagePath;
        // Etc valuables skip the table lookup and always return the fixed path "HeroXP".
        case Category.Etc:
          return "HeroXP";
        default:
          throw new NotImplementedException($"valuable category {valuObj.Category}");
      }
    }
  }
}
