/*
 * Shows one office search batch: region icon, a time text, up to BatchUnitIcons.Count unit icons
 * and a reward icon. Init first returns every pooled icon from the previous fill. It reads the
 * SearchMain row for the region and subPageID, picks the reward item by the number of units, then
 * fills each part. _searchSubID is stored before UpdateRemainTime because the time lookup needs
 * it. CleanUp also runs on destroy.
 */
using System.Collections.Generic;
using FF;
using FF.Types.Valu;
using GameData;
using GameData.JsonObject;
using UI.Icons;
using UnityEngine;
using Utilities;
using Debug = UnityEngine.Debug;

namespace UI.Village.Office
{
    public class SearchBatchDispatchRow : MonoBehaviour
    {
        public Transform RegionIconSlot;
        private Asset.ObjectFromSPA _regionIcon;
        public UnityEngine.UI.Text RemainTime;
        public List<UnitIcon> BatchUnitIcons;

        public Transform RewardIconSlot;
        private Icon _RewardIcon;
        
        private string _searchSubID;
            
        public void Init(string searchMainID, List<WorldEntity> batchUnitEntitys)
        {
            CleanUp();

            SearchMain searchMain = Contexts.GameData.Get<SearchMain>(searchMainID);
            // Must be set before UpdateRemainTime, which passes it to the search-time lookup.
            _searchSubID = searchMain.subPageID;
            
            // The reward item depends only on how many units are in the batch.
            var valuObj = ValuObj.CreateValuITM(Contexts.World.GetOfficeSearchRewardItem(batchUnitEntitys.Count));

            UpdateRegionIcon(searchMain.Region);
            UpdateRemainTime(batchUnitEntitys);
            UpdateSearchUnit(batchUnitEntitys);
            UpdateRewardIcon(valuObj);
        }

        private void UpdateRegionIcon(GameEnums.Region region)
        {
            _regionIcon = Asset.SPAPool.GetUI("ui_villageoffice", $"RankingRegionIcon/RegionIcon_{region}",
                RegionIconSlot);

            // The null-conditional leaves the slot empty if the pool returns no region icon.
            _regionIcon?.gameObject.SetActive(true);
        }

        private void UpdateRemainTime(List<WorldEntity> batchUnitEntitys)
        {
            // The sub page id and the unit list together give the time value, which is formatted
            // into RemainTime.
            var elapsedTime = Contexts.World.GetOfficeSearchTime(_searchSubID, batchUnitEntitys);
            RemainTime.text = TextFormatter.FormatTimeString(elapsedTime);
        }

        private void UpdateSearchUnit(List<WorldEntity> batchUnitEntitys)
        {
            batchUnitEntitys.ForEach(entity =>
            {
                UnityEngine.Debug.Log(entity.id.Value);
            });
            
            // Fills slots from the front and hides the rest. Example: 5 slots and 3 units fill
            // slots 0 to 2 and hide 3 and 4. Units beyond the slot count are not shown.
            for (int i = 0; i < BatchUnitIcons.Count; i++)
            {
                // Each slot is cleaned before it is refilled or hidden, so nothing from the last
                // batch remains.
                CleanUpBatchUnitIcon(i);
                if (batchUnitEntitys.Count <= i)
                {
                    BatchUnitIcons[i].gameObject.SetActive(false);
                }
                else
                {
                    var unitEntity = batchUnitEntitys[i];
                    // A null entry hides its slot but keeps its position, so later units keep
                    // their indices.
                    if (unitEntity!=null)
                    {
                        GameData.JsonObject.Unit unit = unitEntity.worldGDUnit.GDUnit;
                        BatchUnitIcons[i].gameObject.SetActive(true);
                        BatchUnitIcons[i].Init
                        (
                            unit.id_s,
                            (int)unitEntity.worldUnitFollowLevel.Value,
                            unitEntity.IsUnitLevelSynced(),
                            null
                        );
                        // Unit icons here are display only, with touch disabled.
                        BatchUnitIcons[i].TouchPanel.SetActive(false);
                    }
                    else
                    {
                        BatchUnitIcons[i].gameObject.SetActive(false);
                    }
                }
            }
        }

        private void UpdateRewardIcon(ValuObj valuObj)
        {
            var icon = IconPool.Instance.Get(valuObj);
            // SetParent keeps world position by default, so local position and scale are reset
            // right after.
            icon.transform.SetParent(RewardIconSlot);
            icon.transform.localPosition = UnityEngine.Vector2.zero;
            icon.transform.localScale = UnityEngine.Vector2.one;
            icon.PointerClickEvent.AddListener(
                (value) =>
                {
                    // A click passes the click value along with the reward ValuObj to the tooltip
                    // or popup opener.
                    UIOpener.OpenInfoTooltipOrPopup(value, valuObj);
                });

            _RewardIcon = icon;
        }

        private void OnDestroy()
        {
            CleanUp();
        }

        public void CleanUp()
        {
            CleanUpRegionIcon();
            ClearUpRewardIcon();
            CleanUpBatchUnitIcons();
        }

        private void CleanUpRegionIcon()
        {
            if (_regionIcon != null)
            {
                Asset.SPAPool.Return(ref _regionIcon);
            }
        }

        private void ClearUpRewardIcon()
        {
            GameObjectPool<string, Icon>.Return(_RewardIcon);
        }

        private void CleanUpBatchUnitIcons()
        {
            for (int i = 0; i < BatchUnitIcons.Count; i++)
            {
                CleanUpBatchUnitIcon(i);
            }
        }

        private void CleanUpBatchUnitIcon(int index)
        {
            var icon = BatchUnitIcons[index];
            // Unity's bool conversion treats a destroyed icon as false, and only initialized icons
            // are cleaned.
            if (icon && icon.IsInitialized)
            {
                icon.CleanUp();
            }
        }
    }
}
