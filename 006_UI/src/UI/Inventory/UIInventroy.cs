/*
 * Builds and refreshes the inventory menu's icon grid from world entities: currencies, inventory
 * items, relics and gear, each turned into its own IconInfo subtype. Initialize must run before
 * anything else; it caches the contexts, creates the popup manager, registers for world and
 * inventory events and fills the grid with the ALL filter. Every later change, whether a filter
 * button, an item count, an inventory flag or a vault value, goes through SetIconInfos, which
 * rebuilds the whole list for the current filter and updates the empty-state panel and subtitle.
 * Clicking an icon clears that entry's new-added mark, redraws just that icon and opens the popup
 * matching the icon's type. OnDestroy undoes the registrations and releases the cached references.
 */
using DG.Tweening;
using FF;
using FF.Res;
using FF.Types;
using GameData.JsonObject;
using GameEnums;
using Meta;
using System;
using System.Collections.Generic;
using System.Linq;
using UI.GearUpgrade;
using UI.IconGrids;
using UI.IconInfos;
using UnityEngine;
using UnityEngine.UI;
using Relic = GameData.JsonObject.Relic;

namespace UI.Inventory
{
    public class UIInventroy : T1MenuUI, IWorldInvenAnyItemCountListener, IWorldInvenAnyItemForInvenListener,
        IWorldAnyVaultValueListener, IInventoryEventHandler
    {
        [SerializeField] private LocalizedText m_kSubTitleText;
        [SerializeField] private InvenIconGrid InvenIconGrid;
        [SerializeField] private GameObject m_kEmptyTextPanel;

        private WorldContext s_kWorldContext;
        private GameDataService s_kGameDataService;
        private UIInventoryPopupManager m_kPopupManager;

        /// <summary>
        /// Number of icons from the last rebuild; UpdateEmptyText reads it to show or hide the
        /// empty panel.
        /// </summary>
        private int m_nTotalIconCount;

        /// <summary>
        /// Remembered so that world-change callbacks rebuild with the same filter the player last
        /// picked.
        /// </summary>
        private EInventoryFilter m_eCurrentFocusFilter;

        private GearUpgradeDataSortFindHelper m_kSortFindHelper;

        public void Initialize()
        {
            // 필드 초기화
            s_kWorldContext = Contexts.World;
            s_kGameDataService = Contexts.GameData;
            m_kSortFindHelper = new GearUpgradeDataSortFindHelper();

            m_kPopupManager = new UIInventoryPopupManager();
            m_kPopupManager.Initialize();

            s_kWorldContext.worldListenerUIEntity.AddWorldInvenAnyItemForInvenListener(this);
            s_kWorldContext.worldListenerUIEntity.AddWorldInvenAnyItemCountListener(this);
            s_kWorldContext.worldListenerUIEntity.AddWorldAnyVaultValueListener(this);
            GameInst.EventManager.StartListening<IInventoryEventHandler>(gameObject);

            List<IconInfo> kIconInfos = new List<IconInfo>();
            SetupItemIconInfo(kIconInfos);
            SetupColdGearIconInfo(kIconInfos);

            InvenIconGrid.Init(kIconInfos);
            // The grid calls OnClickIcon with the clicked index, which is resolved against the
            // grid's current IconInfo list.
            InvenIconGrid.IconClickEventHandler = OnClickIcon;

            m_nTotalIconCount = kIconInfos.Count;
            m_eCurrentFocusFilter = EInventoryFilter.ALL;
            UpdateEmptyText();
            UpdateSubTitle(EInventoryFilter.ALL);
        }

        private void OnClickIcon(UnityEngine.EventSystems.PointerEventData kEventData, int nIndex)
        {
            IconInfo kClickedIconInfo = InvenIconGrid.GetIconInfos().ElementAt(nIndex);

            // Matches the exact runtime type rather than using is, and a type matching none of the
            // four branches leaves the popup type as None.
            var kIconInfoType = kClickedIconInfo.GetType();
            EInventoryPopupType ePopupType = EInventoryPopupType.None;

            if (kIconInfoType == typeof(InvenIconInfo))
            {
                ePopupType = EInventoryPopupType.InvenItem;

                InvenIconInfo icon = (InvenIconInfo)kClickedIconInfo;
                Contexts.World.UnsetNewAddedForInvenItem(icon.GetItemID());
            }
            else if (kIconInfoType == typeof(ArmoryIconInfo))
            {
                ePopupType = EInventoryPopupType.Gear;

                ArmoryIconInfo icon = (ArmoryIconInfo)kClickedIconInfo;
                Contexts.World.UnsetNewAddedForColdGear(icon.GetColdGearID());
            }
            else if (kIconInfoType == typeof(CurrencyIconInfo))
            {
                ePopupType = EInventoryPopupType.Currency;
            }
            else if (kIconInfoType == typeof(DepotIconInfo))
            {
                ePopupType = EInventoryPopupType.Relic;
                DepotIconInfo icon = (DepotIconInfo)kClickedIconInfo;
                Contexts.World.UnsetNewAddedForColdRelic(icon.GetColdRelicID());
            }

            // Redraws only the clicked icon so that clearing its new-added flag shows up without
            // rebuilding the grid.
            InvenIconGrid.UpdateIconOne(nIndex);
            m_kPopupManager.OpenPopup(ePopupType, kClickedIconInfo);
        }

        /// <summary>
        /// ALL lists items, currencies and relics first and then gear; ITEM and GEAR use one half
        /// each; any other filter value leaves the list empty, so the empty panel appears.
        /// </summary>
        public void SetIconInfos(EInventoryFilter eFilter)
        {
            List<IconInfo> kIconInfos = new List<IconInfo>();

            switch (eFilter)
            {
                case EInventoryFilter.ALL:
                    SetupItemIconInfo(kIconInfos);
                    SetupColdGearIconInfo(kIconInfos);
                    break;
                case EInventoryFilter.ITEM:
                    SetupItemIconInfo(kIconInfos);
                    break;
                case EInventoryFilter.GEAR:
                    SetupColdGearIconInfo(kIconInfos);
                    break;
                default:
                    break;
            }

            InvenIconGrid.SetIconInfos(kIconInfos);
            InvenIconGrid.UpdateIconAll();

            m_nTotalIconCount = kIconInfos.Count;
            m_eCurrentFocusFilter = eFilter;

            UpdateEmptyText();
            UpdateSubTitle(m_eCurrentFocusFilter);
        }

        //재화
        private void SetupCurrencyIconInfo(List<IconInfo> iconInfos)
        {
            // Skips four currency types and any currency whose vault amount is zero or negative;
            // every other currency gets one icon, in enum declaration order.
            foreach (CrnType crecnType in Enum.GetValues(typeof(CrnType)))
            {
                if (crecnType == CrnType.Totem ||
                    crecnType == CrnType.none ||
                    crecnType == CrnType.CcContract ||
                    crecnType == CrnType.Point ||
                    s_kWorldContext.GetVaultCurrency(crecnType) <= 0)
                {
                }
                else
                {
                    CurrencyIconInfo iconInfo = new CurrencyIconInfo();
                    iconInfo.Init(crecnType);
                    iconInfos.Add(iconInfo);
                }
            }
        }

        /// <summary>
        /// When after is false, the early categories are added in this order: SDChip, SDOre,
        /// stagedropall, stagedrop, valubox, TeamPickPurple, unitpiece, UpgradeStone. When it is
        /// true, only CharAwakenTicket and BossTicket are added. Items in any other category are
        /// grouped here but never added to the grid.
        /// </summary>
        private void SetupInvenItemIconInfo(List<IconInfo> iconInfos, bool after = false)
        {
            Item itemData = null;

            // Pre-sorting by item ID gives every category a base order: categories added without
            // their own sort stay in ascending item ID, and ties inside sorted categories fall
            // back to it.
            var kInvenItemEntities = s_kWorldContext.GetGroup
                (WorldMatcher.AllOf(WorldMatcher.WorldInvenItemID, WorldMatcher.WorldInvenItemForInven)).GetEntities()
                .OrderBy((WorldEntity kEntity) => { return kEntity.worldInvenItemID.Value; }).ToList();
            Dictionary<ItemCategory, List<WorldEntity>> kCategorizedItemEntities =
                new Dictionary<ItemCategory, List<WorldEntity>>();

            foreach (var kInvenItemEntity in kInvenItemEntities)
            {
                // Entities with a zero count are dropped even if they are still flagged for the
                // inventory.
                if (kInvenItemEntity.worldInvenItemCount.Value == 0)
                    continue;

                if (!kInvenItemEntity.isWorldInvenItemForInven)
                    continue;

                itemData = GetItemData(kInvenItemEntity);

                if (!kCategorizedItemEntities.ContainsKey(itemData.Category))
                {
                    kCategorizedItemEntities.Add(itemData.Category, new List<WorldEntity>() { kInvenItemEntity });
                }
                else
                {
                    kCategorizedItemEntities[itemData.Category].Add(kInvenItemEntity);
                }
            }

            List<WorldEntity> kSortedWorldEntities = new List<WorldEntity>();

            if (!after)
            {
                if (kCategorizedItemEntities.ContainsKey(ItemCategory.SDChip))
                {
                    kSortedWorldEntities.AddRange(kCategorizedItemEntities[ItemCategory.SDChip].OrderByDescending(
                        (kItemEntity) => { return GetItemData(kItemEntity).sdClearCount; }));
                }

                if (kCategorizedItemEntities.ContainsKey(ItemCategory.SDOre))
                {
                    // LINQ OrderBy is stable and a later OrderBy replaces the earlier key as the
                    // primary one, so SD ores end up sorted by SDType, and within one SDType by
                    // sdClearCount descending.
                    kSortedWorldEntities.AddRange(kCategorizedItemEntities[ItemCategory.SDOre]
                        .OrderByDescending((kItemEntity) => { return GetItemData(kItemEntity).sdClearCount; })
                        .OrderBy((kItemEntity) => { return GetItemData(kItemEntity).SDType; }));
                }

                if (kCategorizedItemEntities.ContainsKey(ItemCategory.stagedropall))
                {
                    kSortedWorldEntities.AddRange(kCategorizedItemEntities[ItemCategory.stagedropall]);
                }

                if (kCategorizedItemEntities.ContainsKey(ItemCategory.stagedrop))
                {
                    kSortedWorldEntities.AddRange(kCategorizedItemEntities[ItemCategory.stagedrop]);
                }

                if (kCategorizedItemEntities.ContainsKey(ItemCategory.valubox))
                {
                    kSortedWorldEntities.AddRange(kCategorizedItemEntities[ItemCategory.valubox]
                        .OrderByDescending((kItemEntity) => { return GetItemData(kItemEntity).GradeName; }));
                }

                if (kCategorizedItemEntities.ContainsKey(ItemCategory.TeamPickPurple))
                {
                    kSortedWorldEntities.AddRange(kCategorizedItemEntities[ItemCategory.TeamPickPurple]
                        .OrderByDescending((kItemEntity) => { return GetItemData(kItemEntity).GradeName; }));
                }

                if (kCategorizedItemEntities.ContainsKey(ItemCategory.unitpiece))
                {
                    kSortedWorldEntities.AddRange(kCategorizedItemEntities[ItemCategory.unitpiece]
                        .OrderByDescending((kItemEntity) => { return GetItemData(kItemEntity).GradeName; }));
                }

                if (kCategorizedItemEntities.ContainsKey(ItemCategory.UpgradeStone))
                {
                    kSortedWorldEntities.AddRange(kCategorizedItemEntities[ItemCategory.UpgradeStone]);
                }
            }
            else
            {
                if (kCategorizedItemEntities.ContainsKey(ItemCategory.CharAwakenTicket))
                {
                    // Chained the same way, ending up as GradeName descending with item ID
                    // descending as the tie-breaker. GradeName is compared as a string, not as a
                    // grade rank.
                    kSortedWorldEntities.AddRange(kCategorizedItemEntities[ItemCategory.CharAwakenTicket]
                        .OrderByDescending((kItemEntity) => { return GetItemData(kItemEntity).id; })
                        .OrderByDescending((kItemEntity) => { return GetItemData(kItemEntity).GradeName; }));
                }

                if (kCategorizedItemEntities.ContainsKey(ItemCategory.BossTicket))
                {
                    kSortedWorldEntities.AddRange(kCategorizedItemEntities[ItemCategory.BossTicket]
                        .OrderByDescending((kItemEntity) => { return GetItemData(kItemEntity).GradeName; }));
                }
            }

            InvenIconInfo kInvenIconInfo = null;

            foreach (var VARIABLE in kSortedWorldEntities)
            {
                kInvenIconInfo = new InvenIconInfo();
                kInvenIconInfo.Init(VARIABLE.id.Value);
                iconInfos.Add(kInvenIconInfo);
            }
        }

        private Item GetItemData(WorldEntity kItemEntity)
        {
            return Contexts.GameData.Get<Item>(kItemEntity.worldInvenItemID.Value);
        }

        //유물
        private void SetupColdRelicInfo(List<IconInfo> iconInfos)
        {
            List<WorldEntity> kAllColdRelicEntities =
                Contexts.World.GetGroup(WorldMatcher.WorldDepotColdRelicID).GetEntities().ToList();
            if (kAllColdRelicEntities.Count == 0)
            {
                return;
            }

            // Because each later OrderBy becomes the primary key, the effective order is GradeName
            // descending, then Region, then Wiseman, then Part; only relics with a positive count
            // remain.
            var kSortedColdRelicEntities = kAllColdRelicEntities.Where(
                    (WorldEntity kEntity) => { return kEntity.worldDepotColdRelicCount.Value > 0; })
                .OrderBy((WorldEntity kEntity) => { return GetRelicData(kEntity).Part; })
                .OrderBy((WorldEntity kEntity) => { return GetRelicData(kEntity).Wiseman; })
                .OrderBy((WorldEntity kEntity) => { return GetRelicData(kEntity).Region; })
                .OrderByDescending((WorldEntity kEntity) => { return GetRelicData(kEntity).GradeName; }).ToList();

            foreach (var kColdRelicEntity in kSortedColdRelicEntities)
            {
                DepotIconInfo depotIconInfo = new DepotIconInfo();
                depotIconInfo.Init(kColdRelicEntity.id.Value);
                iconInfos.Add(depotIconInfo);
            }
        }

        private Relic GetRelicData(WorldEntity kColdRelicEntity)
        {
            // The entity's relic ID string is parsed to get the relicID that keys the game-data
            // Relic table.
            ColdRelicID kRelicKey =
                ColdRelicID.ParseColdRelicID(kColdRelicEntity.worldDepotColdRelicID.Value);
            Relic kJsonRelicData = Contexts.GameData.Get<Relic>(kRelicKey.relicID);
            return kJsonRelicData;
        }

        //아이템
        private void SetupItemIconInfo(List<IconInfo> iconInfos)
        {
            // 재화
            SetupCurrencyIconInfo(iconInfos);

            // 전반
            SetupInvenItemIconInfo(iconInfos);

            // 유물
            SetupColdRelicInfo(iconInfos);

            // 후반
            SetupInvenItemIconInfo(iconInfos, true);
        }


        //무기
        private void SetupColdGearIconInfo(List<IconInfo> iconInfos)
        {
            List<WorldEntity> kAllColdGearEntities =
                Contexts.World.GetGroup(WorldMatcher
                        .WorldArmoryColdGearID)
                    .GetEntities().ToList();
            if (kAllColdGearEntities.Count == 0)
            {
                return;
            }

            // Read from the last call back to the first, the effective sort is grade descending,
            // then region, specialty, part, upgrade descending and enchant descending. Gear with a
            // zero count is excluded.
            var kSortedColdGearEntities = kAllColdGearEntities.Where((WorldEntity kEntity) =>
                    kEntity.worldArmoryColdGearCount.Value > 0)
                .OrderByDescending(
                    (kGear) => m_kSortFindHelper.OrderByEnchant(kGear))
                .OrderByDescending(
                    (kGear) => m_kSortFindHelper.OrderByUpgrade(kGear))
                .OrderBy(
                    (kGear) => m_kSortFindHelper.OrderByPart(kGear))
                .OrderBy(
                    (kGear) => m_kSortFindHelper.OrderBySpecialty(kGear))
                .OrderBy(
                    (kGear) => m_kSortFindHelper.OrderByRegion(kGear))
                .OrderByDescending(
                    (kGear) => m_kSortFindHelper.OrderByGrade(kGear))
                .ToList();
            foreach (var kColdGearEntity in kSortedColdGearEntities)
            {
                ArmoryIconInfo armoryIconInfo = new ArmoryIconInfo();
                armoryIconInfo.Init(kColdGearEntity.id.Value);
                iconInfos.Add(armoryIconInfo);
            }
        }

        private void UpdateSubTitle(EInventoryFilter eFilter)
        {
            string subTitleText = string.Empty;

            switch (eFilter)
            {
                case EInventoryFilter.ALL:
                    subTitleText = "INVENTORY_MENU_ALL_TITLE";
                    break;
                case EInventoryFilter.GEAR:
                    subTitleText = "INVENTORY_MENU_GEAR_TITLE";
                    break;
                case EInventoryFilter.ITEM:
                    subTitleText = "INVENTORY_MENU_ITEM_TITLE";
                    break;
                default:
                    break;
            }

            // For an unhandled filter an empty key is passed to the localized text.
            m_kSubTitleText.SetText(subTitleText);
        }

        private void UpdateEmptyText()
        {
            if (m_nTotalIconCount > 0)
            {
                m_kEmptyTextPanel.SetActive(false);
            }
            else
            {
                m_kEmptyTextPanel.SetActive(true);
            }
        }

        /// <summary>
        /// Each of these world callbacks rebuilds the entire grid for the current filter, whichever
        /// entity changed.
        /// </summary>
        public void OnWorldInvenAnyItemCount(WorldEntity entity, int value)
        {
            SetIconInfos(m_eCurrentFocusFilter);
        }

        public void OnWorldInvenAnyItemForInven(WorldEntity entity)
        {
            SetIconInfos(m_eCurrentFocusFilter);
        }

        public void OnWorldAnyVaultValue(WorldEntity entity, VaultCrn vaultCrn)
        {
            SetIconInfos(m_eCurrentFocusFilter);
        }

        public void UpdateInventory()
        {
            SetIconInfos(m_eCurrentFocusFilter);
        }

        public void OnClickAllFilter()
        {
            // Badges are removed before the filter switch rebuilds the grid, and again before the
            // menu closes.
            InvenIconGrid.RemoveBadge();
            SetIconInfos(EInventoryFilter.ALL);
        }

        public void OnClickItemFilter()
        {
            InvenIconGrid.RemoveBadge();
            SetIconInfos(EInventoryFilter.ITEM);
        }

        public void OnClickGearFilter()
        {
            InvenIconGrid.RemoveBadge();
            SetIconInfos(EInventoryFilter.GEAR);
        }

        public void OnClickBackButton()
        {
            InvenIconGrid.RemoveBadge();
            Close();
        }

        public override void OnAndroidBackButton()
        {
            OnClickBackButton();
        }

        /// <summary>
        /// Tears down in reverse of Initialize, so Initialize must have run first or the popup
        /// manager and world context are still null here.
        /// </summary>
        protected override void OnDestroy()
        {
            base.OnDestroy();

            m_kPopupManager.Destroy();
            m_kPopupManager = null;

            s_kWorldContext.worldListenerUIEntity.RemoveWorldInvenAnyItemForInvenListener(this, true);
            s_kWorldContext.worldListenerUIEntity.RemoveWorldInvenAnyItemCountListener(this, true);
            s_kWorldContext.worldListenerUIEntity.RemoveWorldAnyVaultValueListener(this, true);
            GameInst.EventManager.StopListening<IInventoryEventHandler>(gameObject);
            s_kWorldContext = null;
            s_kGameDataService = null;

            // Unity's overloaded bool check is false for a grid that is already destroyed, so
            // cleanup is skipped in that case.
            if (InvenIconGrid)
                InvenIconGrid.CleanUp();
        }
    }
}
