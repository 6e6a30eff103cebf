 /*
  * View service that shows nothing: the asset and listener hooks are empty, and unit preloading
  * loads nothing and reports completion at once.
  */
 using Battle;
 using System.Collections.Generic;
 
 namespace Meta
 {
     public class NullViewService : IViewService, IBattleAnyAssetListener
     {
         public void OnBattleAnyAsset(BattleEntity entity, string name, AssetType assetType, string optionalID, string assetBundleName)
         {
         }
 
         public void InitBattleContextListeners()
         {
         }

         /// <summary>
         /// The counts and hide flag are ignored; an input entity carrying the battle name marks
         /// the preload as finished, so anything waiting on it can go ahead.
         /// </summary>
         public void PreloadUnits(Dictionary<string, int> unitIDCounts, string battleName, bool hideLoadingWindow=false)
         {
             Contexts.Input.CreateEntity().ReplaceFFInputPreloadUnitFinished(battleName);
         }   
     }
 }
