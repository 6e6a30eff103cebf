/*
 * Builds a scrolling hero collection map. UpdataList filters the unit table to rarity 4 or 9
 * units, groups them by family, keeps at most one unit per faction in each family, and files each
 * family under its first unit's region. Each family becomes one instantiated row under that
 * region's container. Its cards show the unit at its rarity's max level, a not-owned overlay and a
 * red dot for unclaimed records. The first red-dot row found is remembered so SetScrollRect can
 * scroll to it, and OnClickBackButton destroys every entity in _unitEntitys before closing.
 */
using UnityEngine;
using UnityEngine.UI;
using FF;
using System;
using System.Collections;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine.Events;
using GameData.JsonObject;

public class HeroMap : UI.T1MenuUI
{
    /// <summary>
    /// Maps each region to its family rows, each row being a faction-ordered unit list. UpdataList
    /// fills it and then reads it by index, so the regions must run from 0 upward.
    /// </summary>
    private Dictionary<GameEnums.Region, List<List<Unit>>> _unitHeroMapDic = new Dictionary<GameEnums.Region, List<List<Unit>>>();

    public ScrollRect ScrollRect;
    public RectTransform[] HeroMapItemTransforms;
    public HeroMapUnitLine HeroMapUnitLine;

    private Meta.PrefabAsset _pfUnitCard;

    /// <summary>
    /// Row index, within its region, of the first card with a red dot; it is paired with
    /// _contentHeroMapItemTransform, and both stay unset when nothing is unclaimed.
    /// </summary>
    private int _lineIndex;
    private RectTransform _contentHeroMapItemTransform;

    /// <summary>
    /// Cards keyed by UnitStat id, which UpdateCard looks up; Dictionary.Add throws if two listed
    /// units share a UnitStat id.
    /// </summary>
    Dictionary<string, UI.UnitCard.UnitCard> _AllCard = new Dictionary<string, UI.UnitCard.UnitCard>();
    List<int> _unitEids = new List<int>();
    /// <summary>
    /// Every entity shown on a card, whether found or newly created, so that the back button can
    /// destroy them all.
    /// </summary>
    List<WorldEntity> _unitEntitys = new List<WorldEntity>();

    public void Init()
    {
        UpdataList(Contexts.World.worldUnitMap.HeroMapList);
    }
    
    bool IsShieldUnit(string family)
    {
        if (family == "HANNAH" || family == "MARINO" || family == "CARAWAY" || family == "KATE")
        {
            return true;
        }
        return false;
    }

    private void UpdataList(List<FF.Res.UnitMap> unitMap)
    {
        var unitdataListBase = Contexts.GameData.GetList<Unit>();
        List<Unit> unitdataList = new List<Unit>();

        bool isUnder = false;

        for (int i = 0; i < unitdataListBase.Count; i++)
        {
            if(unitdataListBase[i].Rarity == 4 || unitdataListBase[i].Rarity == 9)
            {
                // Units with no family, sub-unit ids ending in _SUBUNIT, and the four families
                // that IsShieldUnit names are left off the map.
                if (unitdataListBase[i].Family != null && !unitdataListBase[i].id.EndsWith("_SUBUNIT") && !IsShieldUnit(unitdataListBase[i].Family.id))
                {
                    unitdataList.Add(unitdataListBase[i]);
                }                
            }
        }

        Dictionary<string, List<Unit>> familyDic = new Dictionary<string, List<Unit>>();
        // family별로 묶는다
        for (int i = 0; i < unitdataList.Count; i++)
        {
            if (familyDic.ContainsKey(unitdataList[i].Family.id))
            {
                familyDic[unitdataList[i].Family.id].Add(unitdataList[i]);
            }
            else
            {
                familyDic.Add(unitdataList[i].Family.id, new List<Unit>() { unitdataList[i] });
            }
        }

        List<List<Unit>> familyList = new List<List<Unit>>();
        // 자기 종족별로 
        foreach (KeyValuePair<string, List<Unit>> iter in familyDic)
        {
            // Within a family, units are picked in the order IMPERIAL, REBEL, NEUTRAL, None,
            // taking only the first unit of each faction. A row therefore holds at most four
            // units, and any extra units of the same faction are dropped.
            List<Unit> addSortList = new List<Unit>();
            foreach(Unit unit in iter.Value)
            {
                if(unit.Faction == GameEnums.Faction.IMPERIAL)
                {
                    addSortList.Add(unit);
                    break;
                }
            }
            foreach (Unit unit in iter.Value)
            {
                if (unit.Faction == GameEnums.Faction.REBEL)
                {
                    addSortList.Add(unit);
                    break;
                }
            }
            foreach (Unit unit in iter.Value)
            {
                if (unit.Faction == GameEnums.Faction.NEUTRAL)
                {
                    addSortList.Add(unit);
                    break;
                }
            }
            foreach (Unit unit in iter.Value)
            {
                if(unit.Faction == GameEnums.Faction.None)
                {
                    addSortList.Add(unit);
                    break;
                }
            }
            familyList.Add(addSortList);
        }

        foreach (List<Unit> unitList in familyList)
        {
            // The family is filed under the region of its first chosen unit, so a family whose
            // units span several regions appears only once.
            if (_unitHeroMapDic.ContainsKey(unitList[0].Region))
            {
                _unitHeroMapDic[unitList[0].Region].Add(unitList);
            }
            else
            {
                _unitHeroMapDic.Add(unitList[0].Region, new List<List<Unit>>() { unitList });
            }
        }

        for (int i = 0; i < _unitHeroMapDic.Count; i++)
        {
            // Keys are read as the casts 0 to Count-1, so every region value in that range must be
            // present, and HeroMapItemTransforms needs an entry for each one.
            List<List<Unit>> unitFamilyList = _unitHeroMapDic[(GameEnums.Region)i];

            int familyIndex = 0;
            VerticalLayoutGroup vlayout = HeroMapItemTransforms[i].GetComponent<VerticalLayoutGroup>();
            RectOffset reLayout = vlayout.padding;
            // The container height fits all rows: padding plus 175 per row plus the spacing per
            // row. With padding 10 and 10, spacing 20 and 3 rows it is 20 + 525 + 60 = 605; the
            // width is fixed at 730.
            HeroMapItemTransforms[i].sizeDelta = new Vector2(730f, reLayout.top + reLayout.bottom + (175 * unitFamilyList.Count) + (vlayout.spacing * unitFamilyList.Count));


            foreach (List<Unit> unitList in unitFamilyList)
            {
                HeroMapUnitLine heroMapUnitLine = Instantiate(HeroMapUnitLine, HeroMapItemTransforms[i]);
                heroMapUnitLine.gameObject.SetActive(true);

                // The unit index doubles as the slot index in the row's NoGetObjs and UnitCards
                // arrays, so these need at least as many slots as the row has units.
                for (int unitIndex = 0; unitIndex < unitList.Count; unitIndex++)
                {
                    var unitMaxLevel = Contexts.GameData.Get<UnitMaxLevel>(unitList[unitIndex].Rarity);

                    WorldEntity unitEntity = Contexts.World.GetEntityWithWorldUnitMapId(unitList[unitIndex].id);
                    if (unitEntity == null)
                    {
                        // No map entity exists yet for this unit, so one is created at the max
                        // level for its rarity.
                        unitEntity = Contexts.WorldInstService.CreateWorldInstUnitMap(unitList[unitIndex].id, unitMaxLevel.maxLv, GameEnums.PartyType.NONE.ToString());
                    }

                    FF.Res.UnitMap isDataTrue = Contexts.World.GetUnitMap(unitMap, unitList[unitIndex].UnitStat.id);

                    // The not-owned overlay shows when the server list has no record for this
                    // UnitStat id, or when the record is inactive.
                    heroMapUnitLine.NoGetObjs[unitIndex].SetActive(isDataTrue == null || !isDataTrue.active);
                    UI.UnitCard.UnitCard unitCard = heroMapUnitLine.UnitCards[unitIndex];

                    SetUnitCard(unitEntity, unitCard);
                    _AllCard.Add(unitList[unitIndex].UnitStat.id, unitCard);

                    // A red dot means a record exists that has not been received yet.
                    bool isRedDotPlay = isDataTrue != null && !isDataTrue.receive;

                    unitCard.BadgeDot.gameObject.SetActive(isRedDotPlay);
                    unitCard.BadgeDot.SetManualOn(isRedDotPlay);

                    // isUnder latches on the first red dot in build order, so later red dots do
                    // not move the scroll target.
                    if (isRedDotPlay && !isUnder)
                    {
                        isUnder = true;
                        _lineIndex = familyIndex;
                        _contentHeroMapItemTransform = HeroMapItemTransforms[i];
                    }

                    _unitEntitys.Add(unitEntity);
                    _unitEids.Add(unitCard.GetUnitEntity().id.Value);
                }
                familyIndex++;
            }
        }

        StartCoroutine(SetScrollRect());

    }

    IEnumerator SetScrollRect()
    {
        // Waits 0.1 s of unscaled time before reading the region container's position.
        yield return new WaitForSecondsRealtime(0.1f);

        float perPosVal = 0;

        if(_contentHeroMapItemTransform != null)
        {
            // The scroll offset is the region container's distance from the top, plus 195 per
            // preceding row (175 height and a 20 gap), plus 70. A container at y -400 with row 2
            // gives 400 + 350 + 40 + 70 = 860; with no red dot the content moves to 0.
            perPosVal = Mathf.Abs(_contentHeroMapItemTransform.localPosition.y) + (_lineIndex * 175) + (_lineIndex * 20) + (70);
        }

        ScrollRect.content.localPosition = new Vector2(ScrollRect.content.localPosition.x, perPosVal);
        UIOpener.CloseLoadingUI("FINISH_ASMT");
    }

    public void UpdateCard()
    {
        foreach(FF.Res.UnitMap iter in Contexts.World.worldUnitMap.HeroMapList)
        {            
            // Record ids index the dictionary of UnitStat ids, so each record must match a card
            // built in UpdataList, or the indexer throws.
            UI.UnitCard.UnitCard unitCard = _AllCard[iter.id];
            unitCard.BadgeDot.gameObject.SetActive(iter != null && !iter.receive);
            unitCard.BadgeDot.SetManualOn(iter != null && !iter.receive);
        }
    }

    private void OnUnitCardClickEvent(UI.UnitCard.UnitCard card)
    {
        UIOpener.OpenUnitDetailInfo(
            delegate (GameObject go) 
            {
                UI.Unit.UnitDetailInfo unitDetailInfo = go.GetComponent<UI.Unit.UnitDetailInfo>();
                // The whole _unitEids list is passed along with the clicked id, so the detail view
                // can step through every unit on the map.
                unitDetailInfo.FixedInit("Default", card.GetUnitEntity().id.Value, _unitEids);
            }
        );
    }

    private void SetUnitCard(WorldEntity unitEntity, UI.UnitCard.UnitCard unitCard)
    {
        unitCard.SetBaseUnitEntity(unitEntity);

        unitCard.IsActivePowerPanel = false;
        unitCard.ClickEvent.AddListener(OnUnitCardClickEvent);
    }

    private Meta.PrefabAsset GetUnitCardPrefab()
    {
        // Loaded on the first request and cached for later calls.
        if (_pfUnitCard == null)
        {
            _pfUnitCard = Contexts.Meta.AssetService.LoadAssetPrefab("ui_unitcard", "UnitCard");
        }
        return _pfUnitCard;
    }

    public void OnClickBackButton()
    {
        foreach (WorldEntity iter in _unitEntitys)
        {
            Contexts.WorldInstService.DestroyWorldInstUnit(iter);
        }

        Close();
    }
}
