/*
 * Fills a grid layout with value cards. Each card sits inside its own slot instance, created from
 * the serialized slot prefab and scaled by _valuCardSlotScale. Add(AddValuBase) shows a live unit
 * or relic card when the result carries a guid; otherwise it falls back to the static card built
 * by CreateValuCard, which picks a prefab by value category and, for items, by item kind. Created
 * cards and slots are tracked in two lists that Init creates or empties, so Init must run before
 * the first Add. CreateValuCardByInventory is a narrower factory that returns null for cases it
 * does not cover.
 */
using UnityEngine.UI;
using System;
using System.Collections.Generic;
using FF.Res;
using FF.Types.Valu;
using GameData.JsonObject;
using GameEnums;
using Meta;
using UnityEngine;
using Utilities;
using Relic = GameData.JsonObject.Relic;

#pragma warning disable CS0618 // Type or member is obsolete

namespace UI {

    [Obsolete]
    public class ValuCardGrid : GridLayoutGroup {
        /// <summary>
        /// Uniform scale applied to every slot's Slot transform.
        /// </summary>
        [SerializeField] protected float _valuCardSlotScale;
        [SerializeField] protected GameObject _pfValuCardSlot;
        protected List<GameObject> _allValuCardSlot;
        protected List<GameObject> _allValuCard;

        /// <summary>
        /// On first use this creates both lists. On later calls it destroys every tracked card and
        /// slot from the previous fill and empties the lists.
        /// </summary>
        public void Init() {
            if (_allValuCard == null) {
                _allValuCard = new List<GameObject>();
            } else {
                foreach (var go in _allValuCard) {
                    GameObject.Destroy(go);
                }
                _allValuCard.Clear();
            }

            if (_allValuCardSlot == null) {
                _allValuCardSlot = new List<GameObject>();
            } else {
                foreach (var slot in _allValuCardSlot) {
                    GameObject.Destroy(slot);
                }
                _allValuCardSlot.Clear();
            }
        }

        /// <summary>
        /// Returns the list itself rather than a copy, so callers see later additions.
        /// </summary>
        public List<GameObject> GetAllValuCard() {
            return _allValuCard;
        }

        /// <summary>
        /// Handles one add result. A guid in addedRes selects a live, entity-bound card; without
        /// one, the static card for the value is used.
        /// </summary>
        public void Add(AddValuBase addValuResult, bool fromCommonValuPopup = false) {
            var valuObj = addValuResult.valuObj;
            // The category is compared as a string here, while CreateValuCard switches on the
            // Category enum.
            if (valuObj.category == "UNT") {
                if (addValuResult.addedRes != null && !string.IsNullOrEmpty(addValuResult.addedRes.unitGuid)) {
                    var cardSlot = CreateValuCardSlot();

                    var prefabAsset =
                        Contexts.Meta.AssetService.LoadAssetPrefab("ui_unitcard", "UnitCard");
                    var go = prefabAsset.CreateInst(cardSlot.Slot, false);
                    _allValuCard.Add(go);
                    // Looks up the unit by guid, then binds the card to that entity and to the
                    // unit's "Default" stat entity.
                    WorldEntity worlde = ContextsExtensions.GetEntityWithWorldUnitGuid(Contexts.World, addValuResult.addedRes.unitGuid);
                    UnitCard.UnitCard ucard = go.GetComponent<UnitCard.UnitCard>();
                    ucard.SetUnitEntity(worlde);
                    ucard.SetUIStatEntity(Contexts.WorldUnitHelperService.GetUnitStatEntity(worlde.id.Value,
                        "Default"));

                    // Only the common-value popup path shows the new mark. It comes from the
                    // firstGot flag in the hero stats for the unit's type id.
                    if (fromCommonValuPopup) {
                        var heroEntity =
                            Contexts.World.GetHeroStatsUnitEntity(worlde.worldGDUnit.GDUnit.id_s);
                        ucard.SetNewMark(heroEntity.worldHeroStatsUnitValues.Value.firstGot);
                    }
                } else {
                    Add(valuObj);
                }
            } else if (valuObj.category == "RLC") {
                // show relic card
                if (addValuResult.addedRes != null && !string.IsNullOrEmpty(addValuResult.addedRes.relicGuid)) {
                    var cardSlot = CreateValuCardSlot();

                    var prefabAsset =
                        Contexts.Meta.AssetService.LoadAssetPrefabUI("Common/Valu/RelicCard");
                    var go = prefabAsset.CreateInst(cardSlot.Slot, false);
                    _allValuCard.Add(go);
                    // The relic card is bound by entity id, so it follows that relic's level,
                    // enchant and lock changes.
                    WorldEntity worlde = ContextsExtensions.GetEntityWithWorldRelicGuid(Contexts.World, addValuResult.addedRes.relicGuid);
                    go.GetComponent<RelicCard>().Init(worlde.id.Value);
                } else {
                    Add(valuObj);
                }
            } else {
                Add(valuObj);
            }

        }

        /// <summary>
        /// Each slot is a new instance of the serialized slot prefab under this grid. It is tracked
        /// so that Init can destroy it.
        /// </summary>
        private ValuCardSlot CreateValuCardSlot() {
            var prefabAsset = new PrefabAsset(_pfValuCardSlot);
            var slot = prefabAsset.CreateInst(transform, false);
            _allValuCardSlot.Add(slot);

            var cardSlot = slot.GetComponent<ValuCardSlot>();
            cardSlot.Slot.localScale = new Vector3(_valuCardSlotScale, _valuCardSlotScale, _valuCardSlotScale);

            return cardSlot;
        }

        /// <summary>
        /// Static factory; the caller owns the returned object. A category or item kind with no
        /// card throws ArgumentOutOfRangeException, so this method never returns null from a
        /// completed switch.
        /// </summary>
        public static GameObject CreateValuCard(ValuObj valuObj, Transform transform = null) {
            GameObject go = null;
            switch (valuObj.Category) {
                case Category.UNT: {
                        var prefabAsset =
                            Contexts.Meta.AssetService.LoadAssetPrefab("ui_unitcard", "UnitCard");
                        var go1 = prefabAsset.CreateInst(transform, false);
                        // Unit and relic cards here are built from static game data, so they have
                        // no entity and show no live level, enchant or lock state.
                        var unitData = Contexts.GameData.GetUnit(valuObj.UNT.unitID);
                        go1.GetComponent<UnitCard.UnitCard>().SetUnitData(unitData);
                        go = go1;
                        break;
                    }
                case Category.RLC: {
                        var pfAsset =
                            Contexts.Meta.AssetService.LoadAssetPrefabUI("Common/Valu/RelicCard");
                        var go2 = pfAsset.CreateInst(transform, false);
                        var relicData = Contexts.GameData.Get<Relic>(valuObj.RLC.typeID);
                        RelicCard card = go2.GetComponent<RelicCard>();
                        card.Init(relicData);
                        go = go2;
                        break;
                    }
                case Category.SVU: {
                        var pfAsset =
                            Contexts.Meta.AssetService.LoadAssetPrefabUI("Common/Valu/CurrencyCard");
                        var go3 = pfAsset.CreateInst(transform, false);
                        CurrencyCard card = go3.GetComponent<CurrencyCard>();
                        card.SetValuObj(valuObj);
                        go = go3;
                        break;
                    }
                case Category.ITM: {
                        // Item kinds are tested in order and the first match wins: family piece,
                        // region piece, material, monster, then the seven listed categories that
                        // use the inventory card.
                        if (Contexts.GameData.IsFamilyPieceItem(valuObj)) {
                            var pfAsset =
                                Contexts.Meta.AssetService.LoadAssetPrefabUI(
                                    "Common/Valu/FamilyPieceCard");
                            var go5 = pfAsset.CreateInst(transform, false);
                            FamilyPieceCard card = go5.GetComponent<FamilyPieceCard>();
                            card.Init(valuObj);
                            go = go5;
                        } else if (Contexts.GameData.IsRegionPieceItem(valuObj)) {
                            var pfAsset =
                                Contexts.Meta.AssetService.LoadAssetPrefabUI(
                                    "Common/Valu/RegionPieceCard");
                            var go5 = pfAsset.CreateInst(transform, false);
                            RegionPieceCard card = go5.GetComponent<RegionPieceCard>();
                            card.Init(valuObj);
                            go = go5;
                        } else if (Contexts.GameData.IsMaterialItem(valuObj)) {
                            var pfAsset =
                                Contexts.Meta.AssetService.LoadAssetPrefabUI(
                                    "Common/Valu/CurrencyCard");
                            var go9 = pfAsset.CreateInst(transform, false);
                            CurrencyCard card = go9.GetComponent<CurrencyCard>();
                            card.SetValuObj(valuObj);
                            go = go9;
                        } else if (Contexts.GameData.IsMonsterItem(valuObj)) {
                            var pfAsset =
                            Contexts.Meta.AssetService.LoadAssetPrefabUI("Common/Valu/MonsterCard");
                            var go6 = pfAsset.CreateInst(transform, false);
                            MonsterCard card = go6.GetComponent<MonsterCard>();
                            card.Init(valuObj);
                            go = go6;
                        } else if (Contexts.GameData.IsItemOfCat(valuObj, ItemCategory.EnhanceMTRL) ||
                                   Contexts.GameData.IsItemOfCat(valuObj, ItemCategory.SkillMTRL) ||
                                   Contexts.GameData.IsItemOfCat(valuObj, ItemCategory.GiftBox) ||
                                   Contexts.GameData.IsItemOfCat(valuObj, ItemCategory.ModifyPiece) ||
                                   Contexts.GameData.IsItemOfCat(valuObj, ItemCategory.TestDisplay) ||
                                   Contexts.GameData.IsItemOfCat(valuObj, ItemCategory.ChooseGiftItem) ||
                                   Contexts.GameData.IsItemOfCat(valuObj, ItemCategory.ChooseGiftGear)
                        ) {
                            var pfAsset =
                                Contexts.Meta.AssetService.LoadAssetPrefabUI(
                                    "Common/Valu/InventoryCard");
                            var go4 = pfAsset.CreateInst(transform, false);
                            InventoryCard card = go4.GetComponent<InventoryCard>();
                            card.SetValuItem(valuObj);
                            go = go4;
                        } else {
                            // The message names the value category, ITM, not the item kind that
                            // failed to match.
                            throw new ArgumentOutOfRangeException($"no valu card defined for {valuObj.Category}");
                        }
                        break;
                    }
                case Category.HXP: {
                        var pfAsset =
                            Contexts.Meta.AssetService.LoadAssetPrefabUI("Common/Valu/HeroXPCard");
                        var go7 = pfAsset.CreateInst(transform, false);
                        HeroXPCard card = go7.GetComponent<HeroXPCard>();
                        card.SetCard(valuObj.HXP.xp);
                        go = go7;
                        break;
                    }
                case Category.GER: {
                        var pfAsset =
                            Contexts.Meta.AssetService.LoadAssetPrefabUI("Common/Valu/GearCard");
                        var go8 = pfAsset.CreateInst(transform, false);
                        GearCard card = go8.GetComponent<GearCard>();
                        card.Init(valuObj);
                        go = go8;
                        break;
                    }
                default:
                    throw new ArgumentOutOfRangeException($"no valu card defined for {valuObj.Category}");
            }
            return go;
        }

        /// <summary>
        /// Inventory variant. Only SVU values and four item categories get an inventory card;
        /// everything else returns null. For example, an item of category TestDisplay gets null
        /// here, while CreateValuCard would build an inventory card for it.
        /// </summary>
        public static GameObject CreateValuCardByInventory(ValuObj valuObj, Transform transform = null) {
            GameObject go = null;
            switch (valuObj.Category) {
                case Category.ITM: {
                        if (Contexts.GameData.IsItemOfCat(valuObj, ItemCategory.SkillMTRL) ||
                                   Contexts.GameData.IsItemOfCat(valuObj, ItemCategory.GiftBox) ||
                                   Contexts.GameData.IsItemOfCat(valuObj, ItemCategory.ModifyPiece) ||
                                   Contexts.GameData.IsItemOfCat(valuObj, ItemCategory.ChooseGiftItem)
                        ) {
                            var pfAsset =
                                Contexts.Meta.AssetService.LoadAssetPrefabUI(
                                    "Common/Valu/InventoryCard");
                            var go4 = pfAsset.CreateInst(transform, false);
                            InventoryCard card = go4.GetComponent<InventoryCard>();
                            card.SetValuItem(valuObj);
                            go = go4;
                        }
                        break;
                    }
                case Category.SVU: {
                        var pfAsset = Contexts.Meta.AssetService.LoadAssetPrefabUI("Common/Valu/InventoryCard");
                        var go3 = pfAsset.CreateInst(transform, false);
                        InventoryCard card = go3.GetComponent<InventoryCard>();
                        card.SetValuItem(valuObj);
                        go = go3;
                        break;
                    }
            }
            return go;
        }

        /// <summary>
        /// Fallback path: a new slot plus a static card parented to the slot's Slot transform, both
        /// tracked for Init.
        /// </summary>
        private void Add(ValuObj valuObj) {
            var cardslot = CreateValuCardSlot();
            var valuCard = CreateValuCard(valuObj, cardslot.Slot);
            _allValuCard.Add(valuCard);
        }

        /// <summary>
        /// Adds static cards in list order. An empty list adds nothing.
        /// </summary>
        public void Add(List<ValuObj> valuObjs) {
            foreach (var valu in valuObjs) {
                Add(valu);
            }
        }

        /// <summary>
        /// Same as calling the single-result Add for each result, but with the new mark enabled for
        /// units.
        /// </summary>
        public void AddByCommonValuPopup(List<AddValuResult> addValuResults) {
            foreach (var result in addValuResults) {
                Add(result, true);
            }
        }
        [Obsolete]
        public void Add(List<AddValuResultByGacha> addValuResults) {
            // Each gacha result goes through the single-result Add with the new mark off.
            foreach (var result in addValuResults) {
                Add(result);
            }
        }
    }
}
