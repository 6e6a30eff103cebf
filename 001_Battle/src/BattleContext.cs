/*
 * Adds drop-effect helpers and service shortcuts to the battle context: the battle name selects a
 * drop configuration, and each drop becomes its own entity carrying drop data, an asset to load
 * and a timer.
 */
using System.Numerics;
using CodeStage.AntiCheat.ObscuredTypes;
using GameConsts;
using UnityEngine;
using Battle;
using Battle.Deck;
using Battle.Deck.PassiveEffect;
using Battle.View;
using Views.Config;
using Random = System.Random;


#pragma warning disable 1591

public sealed partial class BattleContext
{
    public bool IsDropEffectOn()
    {
        if(!OptimizationValue.IsShowBattleEffect())
            return false;
        
        if(!hasBattleName)
            return false;

        // Drops show only when battle effects are enabled, a name is set and a drop configuration
        // exists for that name.
        return BattleDropEffectSO.HasStaticForBattleName(battleName.Value);
    }

    public BattleDropEffectSO GetBattleDropEffectSO()
    {
        if(!IsDropEffectOn())
            return null;
        
        string variant = null;
        // Only this battle picks a variant; the first range with min <= step <= max wins, so
        // ranges 0–2 and 3–5 with step 3 select the second, and no match leaves variant null.
        if (battleName.Value == "IncidentGoldBattle")
        {
            // Looks up the context registered under this battle's name, whose step singleton must
            // exist or this throws.
            var step = Contexts.Battle(battleName.Value).battleViewIncidentGoldHPStep.Value;
            foreach (var varianRange in InciGoldVariantSO.GetStatic().Variants)
            {
                if (varianRange.min <= step && step <= varianRange.max)
                {
                    variant = varianRange.variant;
                    break;
                }
            }
        }
        
        return BattleDropEffectSO.GetStaticForBattleName(battleName.Value, variant);
    }
    
    public void AddBattleDropEntity(BattleEntity unitE, int dropCount)
    {
        if(!IsDropEffectOn())
            return;
        
        System.Numerics.Vector2 pos = unitE.position.Value;
        float radius = unitE.battleUnitPropertyRadius.Value;

        var dropSO = GetBattleDropEffectSO();
        var dropBoxSO = BattleDropToBoxEffectSO.GetStatic();
        // Drops are staggered by i times the gap, so with a gap of 0.2 the third drop (i = 2)
        // waits 0.4; a dropCount of zero or less creates nothing.
        for(var i = 0; i < dropCount; i++) {
            var drop = dropSO.NextDrop;
            float gap = i * dropSO.DropGapBetweenDrops;
            var dropEntity = CreateEntity();
            dropEntity.AddBattleDropItem(drop, pos, radius, gap, null);
            dropEntity.AddBattleAsset($"{drop}", Battle.AssetType.Other, "", "battle");
            // The timer spans stagger, appear, stay and box delay plus 2, e.g. 0.4 + 0.3 + 1 + 0.5
            // + 2 = 4.2.
            dropEntity.AddTimer((ObscuredFloat)(gap + dropSO.DropAppearTime + dropSO.DropStayTime + (dropBoxSO.DropBoxEffectDelay + 2f))); //+2s为了保证掉落物完全消失时再清除entity
        }
    }

    /// <summary>
    /// Not gated by IsDropEffectOn; returns without creating anything when no custom configuration
    /// is found at soPath.
    /// </summary>
    public void AddBattleDropCustomEntity(BattleEntity unitE, string soPath, float showDelay)
    {
        System.Numerics.Vector2 pos = unitE.position.Value;
        float radius = unitE.battleUnitPropertyRadius.Value;
        var dropSO = BattleDropCustomSO.GetStaticFromPath(soPath);
        if( dropSO == null )
            return;
        
        var dropEntity = CreateEntity();
        dropEntity.AddBattleDropItem(GameEnums.BattleDrop.DropCustom, pos, radius, showDelay, soPath);
        dropEntity.AddBattleAsset(dropSO.EffectPrefabPath, Battle.AssetType.Other, "", "effects");
        // The lifetime has no box delay or extra margin, unlike the regular drops above.
        dropEntity.AddTimer((ObscuredFloat)(showDelay + dropSO.DropAppearTime + dropSO.DropStayTime));
    }
    
    /// <summary>
    /// Shortcuts that throw when the matching service singleton has not been set.
    /// </summary>
    public Battle.LogicService LogicService => battleLogicService.instance;
    public Battle.EntityManageService EntityManageService => battleEntityManageService.instance;
    public EntityObjectLookup ObjLookup => battleObjectLookupService.Instance;
}
