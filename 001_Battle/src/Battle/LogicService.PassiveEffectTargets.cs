/*
 * Chooses which battle units a passive effect lands on. The effect's apply type and apply count
 * are read first. The caster and target entities are then looked up in the current battle context,
 * falling back to caller-supplied last positions when a lookup fails. Most branches take the
 * targetable units of one team, may narrow them by region, specialty or id, and pass them through
 * GetFilteredTargetUnitsByRange. They then either draw up to the apply count at random through the
 * meta RandomService, or ask GetTargetByAITargetType for a single pick. Every returned list is
 * newly built, a failed single pick gives an empty list, and an apply type with no case throws.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CodeStage.AntiCheat.ObscuredTypes;
using GameData.JsonObject;
using GameEnums;
using UnityEngine;

namespace Battle
{
    public partial class LogicService
    {
        
        /// <summary>
        /// ownerTeam is the team that owns the effect, and the opposing team is derived from it.
        /// selfUnitEid and targetUnitEid are entity ids looked up in the battle context, with -1 as
        /// the default. The last-position and last-facing parameters are read only when the
        /// matching lookup returns null, so a caller acting after a unit is gone should pass that
        /// unit's final values. Facing always comes from the caster side, even in branches that
        /// measure range from the target's position.
        /// </summary>
        public List<BattleEntity> GetFilteredTargetUnitsForPsvEff(PassiveEffect gdPsvEff, TeamType ownerTeam, int selfUnitEid = -1,
            float selfUnitLastPositionX = 0, DirX selfUnitLastFaceDir = DirX.NONE, int targetUnitEid = -1, float targetUnitLastPositionX = 0)
        {
            // The apply type alone picks the branch below. Which team is searched, which filters
            // apply, and whether a random draw or a single AI pick is made are all fixed per case.
            var applyType = gdPsvEff.EffApplyType;
            // The count is held as an ObscuredInt from the anti-cheat library, which keeps the
            // value masked in memory. It is the number passed to every random draw below. It has
            // no effect on branches that return the caster or target directly or that make a
            // single AI-based pick.
            ObscuredInt applyNum = gdPsvEff.effApplyCount_s;
            
            // 設定目標隊伍
            var targetTeam = ownerTeam == TeamType.User ? TeamType.Enemy : TeamType.User;

            // 自己單位
            var selfUnitE = _currentBattleContext.GetEntityWithId(selfUnitEid);
            // When the caster cannot be resolved, its id is reset to -1. The later id comparisons
            // in the caster-excluding branches then test against -1 rather than the id that was
            // passed in.
            if (selfUnitE == null)
            {
                selfUnitEid = -1;
            }
            // Only the X coordinate is passed to range filtering. Example: the caster is gone and
            // the caller passed selfUnitLastPositionX 4.5 with DirX.NONE, so positionX is 4.5 and
            // faceDir is NONE. With the default arguments they fall back to 0 and NONE.
            float positionX = selfUnitE?.position.Value.X ?? selfUnitLastPositionX;
            // This facing is reused by every range-filtered branch, including the enemy-side ones
            // that measure from the target's X.
            DirX faceDir = selfUnitE?.battleFaceDir.Value ?? selfUnitLastFaceDir;

            // 目標單位
            var targetUnitE = _currentBattleContext.GetEntityWithId(targetUnitEid);
            // Same reset as for the caster. The OTHER_ENEMY_ALL_BY_RANGE exclusion then compares
            // against -1 when the target cannot be resolved.
            if (targetUnitE == null)
            {
                targetUnitEid = -1;
            }
            // Target-side X, used instead of the caster's X by every range-filtered branch from
            // ENEMY_ALL_BY_RANGE onward. The target's facing is never read.
            float positionX_Target = targetUnitE?.position.Value.X ?? targetUnitLastPositionX;
            
            // Every case returns or throws, so none falls through. Cases before TARGET search
            // ownerTeam, except BEHIND_UNIT, ENEMY_LAST_ATTACK_UNIT,
            // ALLY_ALL_EXCEPT_RECENTLY_ATTACK_AND_SELF_BY_RANGE, ALLY_CLOSEST_BY_RANGE and
            // ALLY_FARTHEST_BY_RANGE. Those, and the cases from ENEMY_ALL on, search targetTeam.
            switch (applyType)
            {
                // Returns the caster alone, with no team, range or count check. A caster that
                // could not be resolved gives an empty list, even when a last position was
                // supplied.
                case PsvEffApplyType.SELF:
                    // 對己方單位 - 本體

                    if(selfUnitE != null)
                    {
                        return new List<BattleEntity>(){selfUnitE};
                    }
                    else
                    {
                        // An empty list rather than null, so callers can iterate the result
                        // without a null check. The single-pick branches below follow the same
                        // rule.
                        return new List<BattleEntity>();
                    }
                
                case PsvEffApplyType.ALLY_ALL:
                    // 對己方單位 - 全體不分位置
                    var teamUnitListZero = GetTargetableUnitsOfTeam(ownerTeam).ToList();
                    // There is no range filter here. The whole targetable team is materialised
                    // with ToList and handed straight to the random draw, together with the battle
                    // name and applyNum.
                    return Contexts.Meta.RandomService.GetRandomElements(_currentBattleContext.battleName.Value, teamUnitListZero, applyNum).ToList();
                
                case PsvEffApplyType.ALLY_ALL_BY_RANGE:
                    // 對己方單位 - 全體範圍內隨機
                    var teamUnitListOne = GetTargetableUnitsOfTeam(ownerTeam);
                    // Range is measured from the caster's X and facing, and the survivors are then
                    // drawn down to applyNum entries.
                    var filteredListOne = GetFilteredTargetUnitsByRange(gdPsvEff, teamUnitListOne, positionX, faceDir);
                    return Contexts.Meta.RandomService.GetRandomElements(_currentBattleContext.battleName.Value, filteredListOne, applyNum).ToList();
                
                // The row branches (front, mid, back) and the three position branches after them
                // share one shape. Each filters on the unit's game-data Region with a Where,
                // applies the range filter, then makes a random draw. The Where is lazy, so the
                // region test runs only as the sequence is enumerated further on.
                case PsvEffApplyType.ALLY_ALL_FRONT_ROW_BY_RANGE:
                    // 對己方單位 - 前排範圍內隨機
                    var teamUnitListTwo =
                        GetTargetableUnitsOfTeam(ownerTeam).Where(unitE =>
                            unitE.battleGDUnit.GDUnit.Region == GameEnums.Region.FRONT);
                    var filteredListTwo = GetFilteredTargetUnitsByRange(gdPsvEff, teamUnitListTwo, positionX, faceDir);

                    return Contexts.Meta.RandomService.GetRandomElements(_currentBattleContext.battleName.Value, filteredListTwo, applyNum).ToList();
                
                
                // Same shape as the front-row branch, keeping only units whose Region is MID.
                case PsvEffApplyType.ALLY_ALL_MID_ROW_BY_RANGE:
                    // 對己方單位 - 中排範圍內隨機
                    var teamUnitListFour =
                        GetTargetableUnitsOfTeam(ownerTeam).Where(unitE =>
                            unitE.battleGDUnit.GDUnit.Region == GameEnums.Region.MID);
                    var filteredListFour = GetFilteredTargetUnitsByRange(gdPsvEff, teamUnitListFour, positionX, faceDir);

                    return Contexts.Meta.RandomService.GetRandomElements(_currentBattleContext.battleName.Value, filteredListFour, applyNum).ToList();
                
                
                // Same shape, keeping only units whose Region is BACK.
                case PsvEffApplyType.ALLY_ALL_BACK_ROW_BY_RANGE:
                    // 對己方單位 - 後排範圍內隨機
                    var teamUnitListFive =
                        GetTargetableUnitsOfTeam(ownerTeam).Where(unitE =>
                            unitE.battleGDUnit.GDUnit.Region == GameEnums.Region.BACK);
                    var filteredListFive = GetFilteredTargetUnitsByRange(gdPsvEff, teamUnitListFive, positionX, faceDir);

                    return Contexts.Meta.RandomService.GetRandomElements(_currentBattleContext.battleName.Value, filteredListFive, applyNum).ToList();
                
                // Same shape, keyed on the CENTER_DPS region value.
                case PsvEffApplyType.ALLY_ALL_DPS_POSITION_BY_RANGE:
                    // 對己方單位 - C位範圍內隨機
                    var teamUnitListSix =
                        GetTargetableUnitsOfTeam(ownerTeam).Where(unitE =>
                            unitE.battleGDUnit.GDUnit.Region == GameEnums.Region.CENTER_DPS);
                    var filteredListSix = GetFilteredTargetUnitsByRange(gdPsvEff, teamUnitListSix, positionX, faceDir);

                    return Contexts.Meta.RandomService.GetRandomElements(_currentBattleContext.battleName.Value, filteredListSix, applyNum).ToList();
                
                // Same shape, keyed on the LEFT_SOLIDER region value.
                case PsvEffApplyType.ALLY_ALL_SOLIDER_POSITION_BY_RANGE:
                    // 對己方單位 - A位範圍內隨機
                    var teamUnitListSeven =
                        GetTargetableUnitsOfTeam(ownerTeam).Where(unitE =>
                            unitE.battleGDUnit.GDUnit.Region == GameEnums.Region.LEFT_SOLIDER);
                    var filteredListSeven = GetFilteredTargetUnitsByRange(gdPsvEff, teamUnitListSeven, positionX, faceDir);

                    return Contexts.Meta.RandomService.GetRandomElements(_currentBattleContext.battleName.Value, filteredListSeven, applyNum).ToList();
                
                // Same shape, keyed on the RIGHT_SUPPORT region value.
                case PsvEffApplyType.ALLY_ALL_SUPPORT_POSITION_BY_RANGE:
                    // 對己方單位 - B位範圍內隨機
                    var teamUnitListEight =
                        GetTargetableUnitsOfTeam(ownerTeam).Where(unitE =>
                            unitE.battleGDUnit.GDUnit.Region == GameEnums.Region.RIGHT_SUPPORT);
                    var filteredListEight = GetFilteredTargetUnitsByRange(gdPsvEff, teamUnitListEight, positionX, faceDir);

                    return Contexts.Meta.RandomService.GetRandomElements(_currentBattleContext.battleName.Value, filteredListEight, applyNum).ToList();
                
                // The specialty branches filter on the game-data Specialty field instead of
                // Region. This one keeps FLEX units, and the next two keep TNK and SPT units.
                case PsvEffApplyType.ALLY_ALL_ATTACKER_BY_RANGE:
                    // 對己方單位 - ATK系單位範圍內隨機
                    var teamUnitListNine =
                        GetTargetableUnitsOfTeam(ownerTeam).Where(unitE =>
                            unitE.battleGDUnit.GDUnit.Specialty == Specialty.FLEX);
                    var filteredListNine = GetFilteredTargetUnitsByRange(gdPsvEff, teamUnitListNine, positionX, faceDir);

                    return Contexts.Meta.RandomService.GetRandomElements(_currentBattleContext.battleName.Value, filteredListNine, applyNum).ToList();
                
                case PsvEffApplyType.ALLY_ALL_DEFENDER_BY_RANGE:
                    // 對己方單位 - DEF系單位範圍內隨機
                    var teamUnitListTen =
                        GetTargetableUnitsOfTeam(ownerTeam).Where(unitE =>
                            unitE.battleGDUnit.GDUnit.Specialty == Specialty.TNK);
                    var filteredListTen = GetFilteredTargetUnitsByRange(gdPsvEff, teamUnitListTen, positionX, faceDir);

                    return Contexts.Meta.RandomService.GetRandomElements(_currentBattleContext.battleName.Value, filteredListTen, applyNum).ToList();
                
                // Last of the ally specialty branches, keeping SPT units within range of the
                // caster.
                case PsvEffApplyType.ALLY_ALL_SUPPORT_BY_RANGE:
                    // 對己方單位 -SP系單位範圍內隨機
                    var teamUnitListEleven =
                        GetTargetableUnitsOfTeam(ownerTeam).Where(unitE =>
                            unitE.battleGDUnit.GDUnit.Specialty == Specialty.SPT);
                    var filteredListEleven = GetFilteredTargetUnitsByRange(gdPsvEff, teamUnitListEleven, positionX, faceDir);

                    return Contexts.Meta.RandomService.GetRandomElements(_currentBattleContext.battleName.Value, filteredListEleven, applyNum).ToList();
                
                
                // The caster is excluded by id before the draw, then appended afterwards if it
                // still resolves, so the list holds one more unit than the draw returned. The
                // appended caster skips the range check. Example: applyNum 2 with four other
                // allies in range gives two random allies plus the caster, three in all. With the
                // caster gone, its id has been reset to -1 and nothing is appended.
                case PsvEffApplyType.OTHER_ALLY_ALL_BY_RANGE:

                    // 自己以外己方單位 - 全體範圍內隨機
                    var teamUnitListEleven2 =
                        GetTargetableUnitsOfTeam(ownerTeam).Where(unitE =>
                            unitE.id.Value != selfUnitEid);
                    var filteredListEleven2 = GetFilteredTargetUnitsByRange(gdPsvEff, teamUnitListEleven2, positionX, faceDir);

                    var resultEleven2 = Contexts.Meta.RandomService.GetRandomElements(_currentBattleContext.battleName.Value, filteredListEleven2, applyNum).ToList();

                    if (selfUnitE != null)
                    {
                        resultEleven2.Add(selfUnitE);
                    }

                    return resultEleven2;
                
                // Both conditions must hold: the unit is not the caster, and its Region is FRONT.
                case PsvEffApplyType.OTHER_ALLY_ALL_FRONT_ROW_BY_RANGE:

                    // 自己以外己方單位 - 範圍內隨機
                    var teamUnitListTwelve =
                        GetTargetableUnitsOfTeam(ownerTeam).Where(unitE =>
                            unitE.id.Value != selfUnitEid &&
                            unitE.battleGDUnit.GDUnit.Region == GameEnums.Region.FRONT);
                    // Unlike the case above, this case never appends the caster, so it returns
                    // only the drawn allies.
                    var filteredListTwelve = GetFilteredTargetUnitsByRange(gdPsvEff, teamUnitListTwelve, positionX, faceDir);

                    var resultTwelve = Contexts.Meta.RandomService.GetRandomElements(_currentBattleContext.battleName.Value, filteredListTwelve, applyNum).ToList();

                    // The drawn list is returned as is, so its length is whatever the draw
                    // produced for applyNum.
                    return resultTwelve;

                

                // Instead of a random draw, the in-range allies go to GetTargetByAITargetType with
                // the BATTLE and LAST_CAST_ABILITY_ENEMY rules. That call yields one entity or
                // null, and applyNum is not used.
                case PsvEffApplyType.RECENTLY_CAST_ABILITY_UNIT:
                    // 最近技能施放己方單位

                    var teamUnitListThirteen = GetTargetableUnitsOfTeam(ownerTeam);

                    var filteredListThirteen = GetFilteredTargetUnitsByRange(gdPsvEff, teamUnitListThirteen, positionX, faceDir);

                    var result = GetTargetByAITargetType(
                        UnitAIFirstTargetType.BATTLE,
                        UnitAISecondTargetType.LAST_CAST_ABILITY_ENEMY,
                        filteredListThirteen);

                    // A null pick becomes an empty list, and a found unit becomes a one-element
                    // list.
                    if (result != null)
                    {
                        return new List<BattleEntity>(){result};
                    }
                    else
                    {
                        return new List<BattleEntity>();
                    }


                // Single pick by the FRONT_UNIT rule over the caster's in-range allies.
                case PsvEffApplyType.FRONT_UNIT:
                    // 前排己方單位

                    var teamUnitListFourteen = GetTargetableUnitsOfTeam(ownerTeam);

                    var filteredListFourteen = GetFilteredTargetUnitsByRange(gdPsvEff, teamUnitListFourteen, positionX, faceDir);
                    
                    var result2 = GetTargetByAITargetType(
                        UnitAIFirstTargetType.BATTLE,
                        UnitAISecondTargetType.FRONT_UNIT,
                        filteredListFourteen);

                    if (result2 != null)
                    {
                        return new List<BattleEntity>(){result2};
                    }
                    else
                    {
                        return new List<BattleEntity>();
                    }

                // Searches the opposing team, not the owner's, and takes one unit by the BACK_UNIT
                // rule. Range is measured from the caster's position and facing.
                case PsvEffApplyType.BEHIND_UNIT:
                    // 後排敵方單位

                    var teamUnitListFiveteen = GetTargetableUnitsOfTeam(targetTeam);

                    var filteredListFiveteen = GetFilteredTargetUnitsByRange(gdPsvEff, teamUnitListFiveteen, positionX, faceDir);
                    
                    var result3 = GetTargetByAITargetType(
                        UnitAIFirstTargetType.BATTLE,
                        UnitAISecondTargetType.BACK_UNIT,
                        filteredListFiveteen);

                    if (result3 != null)
                    {
                        return new List<BattleEntity>(){result3};
                    }
                    else
                    {
                        return new List<BattleEntity>();
                    }
                
                // Returns attackers, not the attacked unit. Opposing units in range that are in
                // attack state and hold a resolvable aggro target are grouped by that target. The
                // target with the lowest HP rate is chosen, and applyNum of the units attacking it
                // are drawn.
                case PsvEffApplyType.ENEMY_LAST_ATTACK_UNIT:
                    // 被敵方攻擊中最多的仇恨值目標

                    // ① 取得可用目標（統一使用 entitas 查詢方法）
                    var enemyList = GetTargetableUnitsOfTeam(targetTeam);

                    // ② 範圍過濾
                    var enemyFiltered = GetFilteredTargetUnitsByRange(
                        gdPsvEff,
                        enemyList,
                        positionX,
                        faceDir
                    );

                    // ③ 只保留「正在攻擊」且「有仇恨目標」的敵人
                    var attackingEnemies = enemyFiltered.Where(e =>
                        e.isBattleUnitCombatStateAttack &&
                        e.battleUnitAggroEid.Value > 0 &&
                        _currentBattleContext.GetEntityWithId(e.battleUnitAggroEid.Value) != null
                    );

                    // This early return is required because First below throws on an empty
                    // sequence. It also covers the case where no opposing unit is in range.
                    if (!attackingEnemies.Any())
                        return new List<BattleEntity>();

                    // ④ 將仇恨目標做分組：aggroTargetEid → List<敵人>
                    var aggroGroups =
                        attackingEnemies
                            .GroupBy(e => _currentBattleContext.GetEntityWithId(e.battleUnitAggroEid.Value))
                            .ToDictionary(
                                k => k.Key, // 仇恨目標 Entity
                                v => v.ToList() // 攻擊該目標的敵人清單
                            );


                    // The dictionary keys are the entities returned by GetEntityWithId, so enemies
                    // with the same aggro id share one key. OrderBy is ascending, so the key with
                    // the smallest GetBattleUnitHPRate value wins. Example: targets at 0.8 and 0.3
                    // with three and one attackers; the 0.3 target wins and its single attacker is
                    // the only candidate.
                    var mainTarget = aggroGroups.Keys
                        .OrderBy(entity => _currentBattleContext.LogicService.GetBattleUnitHPRate(entity))
                        .First();

                    // The key was just taken from this same dictionary, so the lookup cannot miss.
                    var aggroTargets = aggroGroups[mainTarget];

                    // ⑥ 隨機挑選應用次數
                    var result4 = Contexts.Meta.RandomService.GetRandomElements(
                        _currentBattleContext.battleName.Value,
                        aggroTargets,
                        applyNum
                    ).ToList();

                    // The draw may return fewer than applyNum units when the chosen target has few
                    // attackers, but it never includes attackers of other aggro targets.
                    return result4;
                
                
                // A plain range-then-draw over targetTeam, measured from the caster. No unit is
                // removed by id or by attack state before the draw.
                case PsvEffApplyType.ALLY_ALL_EXCEPT_RECENTLY_ATTACK_AND_SELF_BY_RANGE:
                    // 敵方單位 - 範圍內隨機
                    var enemy5 = GetTargetableUnitsOfTeam(targetTeam);
                    var filteredList5 = GetFilteredTargetUnitsByRange(gdPsvEff, enemy5, positionX, faceDir);
                    return Contexts.Meta.RandomService.GetRandomElements(_currentBattleContext.battleName.Value, filteredList5, applyNum).ToList();
                
                
                // One unit of targetTeam, chosen by the MIN_POSITION_RANGE_DISTANCE rule from
                // those within range of the caster.
                case PsvEffApplyType.ALLY_CLOSEST_BY_RANGE:
                    // 敵方單位 - 靠近己方的單位
                    var enemyUnitListFifteen = GetTargetableUnitsOfTeam(targetTeam);
                    var filteredListFifteen = GetFilteredTargetUnitsByRange(gdPsvEff, enemyUnitListFifteen, positionX, faceDir);

                    var resultFifteen = GetTargetByAITargetType(
                        UnitAIFirstTargetType.BATTLE,
                        UnitAISecondTargetType.MIN_POSITION_RANGE_DISTANCE,
                        filteredListFifteen);

                    if (resultFifteen != null)
                    {
                        return new List<BattleEntity>(){resultFifteen};
                    }
                    else
                    {
                        return new List<BattleEntity>();
                    }
                
                // Mirror of the branch above, using the MAX_POSITION_RANGE_DISTANCE rule.
                case PsvEffApplyType.ALLY_FARTHEST_BY_RANGE:
                    // 敵方單位 - 遠離己方的單位
                    var enemyUnitListSixteen = GetTargetableUnitsOfTeam(targetTeam);
                    var filteredListSixteen = GetFilteredTargetUnitsByRange(gdPsvEff, enemyUnitListSixteen, positionX, faceDir);

                    var resultSixteen = GetTargetByAITargetType(
                        UnitAIFirstTargetType.BATTLE,
                        UnitAISecondTargetType.MAX_POSITION_RANGE_DISTANCE,
                        filteredListSixteen);

                    if (resultSixteen != null)
                    {
                        return new List<BattleEntity>(){resultSixteen};
                    }
                    else
                    {
                        return new List<BattleEntity>();
                    }
                
                
                
                
                
                
                
                // Returns the resolved target entity alone, with no team, range or count check. An
                // unresolved target gives an empty list.
                case PsvEffApplyType.TARGET:
                    // 對敵方單位 - 本體目標

                    if(targetUnitE != null)
                    {
                        return new List<BattleEntity>(){targetUnitE};
                    }
                    else
                    {
                        return new List<BattleEntity>();
                    }
                
                
                // The whole targetable opposing team, with no range filter, is drawn down to
                // applyNum.
                case PsvEffApplyType.ENEMY_ALL:
                    // 對敵方單位 - 全體不分位置
                    var teamUnitListTarget = GetTargetableUnitsOfTeam(targetTeam).ToList();
                    return Contexts.Meta.RandomService.GetRandomElements(_currentBattleContext.battleName.Value, teamUnitListTarget, applyNum).ToList();

                
                case PsvEffApplyType.ENEMY_ALL_BY_RANGE:
                    // 對敵方單位 - 全體範圍內隨機
                    var teamUnitListOneTarget = GetTargetableUnitsOfTeam(targetTeam);
                    // From here on, range is measured from the target's X but with the caster's
                    // facing.
                    var filteredListOneTarget = GetFilteredTargetUnitsByRange(gdPsvEff, teamUnitListOneTarget, positionX_Target, faceDir);
                    return Contexts.Meta.RandomService.GetRandomElements(_currentBattleContext.battleName.Value, filteredListOneTarget, applyNum).ToList();
                
                // Enemy-side specialty branches, mirroring the ally ones: FLEX here, then TNK and
                // SPT.
                case PsvEffApplyType.ENEMY_ALL_ATTACKER_BY_RANGE:
                    // 對敵方單位 - ATK系單位範圍內隨機
                    var teamUnitListNineTarget =
                        GetTargetableUnitsOfTeam(targetTeam).Where(unitE =>
                            unitE.battleGDUnit.GDUnit.Specialty == Specialty.FLEX);
                    var filteredListNineTarget = GetFilteredTargetUnitsByRange(gdPsvEff, teamUnitListNineTarget, positionX_Target, faceDir);

                    return Contexts.Meta.RandomService.GetRandomElements(_currentBattleContext.battleName.Value, filteredListNineTarget, applyNum).ToList();
                
                case PsvEffApplyType.ENEMY_ALL_DEFENDER_BY_RANGE:
                    // 對敵方單位 - DEF系單位範圍內隨機
                    var teamUnitListTenTarget =
                        GetTargetableUnitsOfTeam(targetTeam).Where(unitE =>
                            unitE.battleGDUnit.GDUnit.Specialty == Specialty.TNK);
                    var filteredListTenTarget = GetFilteredTargetUnitsByRange(gdPsvEff, teamUnitListTenTarget, positionX_Target, faceDir);

                    return Contexts.Meta.RandomService.GetRandomElements(_currentBattleContext.battleName.Value, filteredListTenTarget, applyNum).ToList();
                
                // Keeps SPT units of the opposing team within range of the target.
                case PsvEffApplyType.ENEMY_ALL_SUPPORT_BY_RANGE:
                    // 對敵方單位 -SP系單位範圍內隨機
                    var teamUnitListElevenTarget =
                        GetTargetableUnitsOfTeam(targetTeam).Where(unitE =>
                            unitE.battleGDUnit.GDUnit.Specialty == Specialty.SPT);
                    var filteredListElevenTarget = GetFilteredTargetUnitsByRange(gdPsvEff, teamUnitListElevenTarget, positionX_Target, faceDir);

                    return Contexts.Meta.RandomService.GetRandomElements(_currentBattleContext.battleName.Value, filteredListElevenTarget, applyNum).ToList();
                
                
                // Target-side mirror of OTHER_ALLY_ALL_BY_RANGE. The target is excluded by id,
                // then appended after the draw if it still resolves, so one more unit than the
                // draw comes back.
                case PsvEffApplyType.OTHER_ENEMY_ALL_BY_RANGE:

                    // 目標以外敵方單位 - 全體範圍內隨機
                    var teamUnitListEleven2Target =
                        GetTargetableUnitsOfTeam(targetTeam).Where(unitE =>
                            unitE.id.Value != targetUnitEid);
                    var filteredListEleven2Target = GetFilteredTargetUnitsByRange(gdPsvEff, teamUnitListEleven2Target, positionX_Target, faceDir);

                    var resultEleven2Target = Contexts.Meta.RandomService.GetRandomElements(_currentBattleContext.battleName.Value, filteredListEleven2Target, applyNum).ToList();

                    if (targetUnitE != null)
                    {
                        resultEleven2Target.Add(targetUnitE);
                    }

                    return resultEleven2Target;
                
                // Single pick by the LAST_CAST_ABILITY_ENEMY rule among opposing units in range of
                // the target.
                case PsvEffApplyType.RECENTLY_CAST_ABILITY_UNIT_TARGET:
                    // 最近技能施放敵方單位

                    var teamUnitListThirteenTarget = GetTargetableUnitsOfTeam(targetTeam);

                    var filteredListThirteenTarget = GetFilteredTargetUnitsByRange(gdPsvEff, teamUnitListThirteenTarget, positionX_Target, faceDir);

                    var resultOtherTarget = GetTargetByAITargetType(
                        UnitAIFirstTargetType.BATTLE,
                        UnitAISecondTargetType.LAST_CAST_ABILITY_ENEMY,
                        filteredListThirteenTarget);

                    if (resultOtherTarget != null)
                    {
                        return new List<BattleEntity>(){resultOtherTarget};
                    }
                    else
                    {
                        return new List<BattleEntity>();
                    }


                // Single pick by the FRONT_UNIT rule among opposing units in range of the target.
                case PsvEffApplyType.FRONT_UNIT_TARGET:
                    // 前排敵方單位

                    var teamUnitListFourteenTarget = GetTargetableUnitsOfTeam(targetTeam);

                    var filteredListFourteenTarget = GetFilteredTargetUnitsByRange(gdPsvEff, teamUnitListFourteenTarget, positionX_Target, faceDir);
                    
                    var result2OtherTarget = GetTargetByAITargetType(
                        UnitAIFirstTargetType.BATTLE,
                        UnitAISecondTargetType.FRONT_UNIT,
                        filteredListFourteenTarget);

                    if (result2OtherTarget != null)
                    {
                        return new List<BattleEntity>(){result2OtherTarget};
                    }
                    else
                    {
                        return new List<BattleEntity>();
                    }
                
                // Uses the MIN_TARGET_POSITION_RANGE_DISTANCE rule, which is a different rule from
                // the MIN_POSITION_RANGE_DISTANCE used by ALLY_CLOSEST_BY_RANGE. It applies over
                // units in range of the target.
                case PsvEffApplyType.ENEMY_CLOSEST_BY_RANGE:
                    // 敵方單位 - 靠近目標的單位
                    var allyUnitListSeventear = GetTargetableUnitsOfTeam(targetTeam);
                    var filteredListSeventeen = GetFilteredTargetUnitsByRange(gdPsvEff, allyUnitListSeventear, positionX_Target, faceDir);

                    var resultSeventeen = GetTargetByAITargetType(
                        UnitAIFirstTargetType.BATTLE,
                        UnitAISecondTargetType.MIN_TARGET_POSITION_RANGE_DISTANCE,
                        filteredListSeventeen);

                    if (resultSeventeen != null)
                    {
                        return new List<BattleEntity>(){resultSeventeen};
                    }
                    else
                    {
                        return new List<BattleEntity>();
                    }
                
                // Mirror of the branch above, using the MAX_TARGET_POSITION_RANGE_DISTANCE rule.
                case PsvEffApplyType.ENEMY_FARTHEST_BY_RANGE:
                    // 敵方單位 - 遠離目標的單位
                    var allyUnitListEighteen = GetTargetableUnitsOfTeam(targetTeam);
                    var filteredListEighteen = GetFilteredTargetUnitsByRange(gdPsvEff, allyUnitListEighteen, positionX_Target, faceDir);

                    var resultEighteen = GetTargetByAITargetType(
                        UnitAIFirstTargetType.BATTLE,
                        UnitAISecondTargetType.MAX_TARGET_POSITION_RANGE_DISTANCE,
                        filteredListEighteen);

                    if (resultEighteen != null)
                    {
                        return new List<BattleEntity>(){resultEighteen};
                    }
                    else
                    {
                        return new List<BattleEntity>();
                    }

                // Any apply type without a case, including an enum member added later, throws
                // here. Every value a caller can pass therefore needs its own branch above.
                default:
                    throw new ArgumentOutOfRangeException();
            }
        }
        
        

    }
    
}
