/*
 * A ScriptableObject preset for test battles holds a user team (Team1), an enemy team (Team2) and
 * three lists of passive effects, all edited in the Odin inspector. Its buttons only act in play
 * mode. Four of them call LvMax or UpperMax on every entry of one team. LoadGameData reads the
 * game data tables and rebuilds four labelled option lists. OnValidate keeps Team1 at eight
 * entries or fewer and runs each entry's check methods.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using CodeStage.AntiCheat.ObscuredTypes;
using GameData.JsonObject;
using Meta;
using Sirenix.OdinInspector;
using UnityEngine;

namespace UI.TestBattle
{
    using Unit = GameData.JsonObject.Unit;
    [CreateAssetMenu(fileName = "New TestPresetSO", menuName = "ProjectFF/TestPresetSO")]
    [Serializable]
    public class TestBattlePresetSO : SerializedScriptableObject
    {
        /// <summary>
        /// Option lists of label/value pairs stay empty until LoadGameData runs. Each load builds a
        /// fresh list and replaces the old one, so nothing is appended across loads.
        /// </summary>
        private IEnumerable UnitIDs = new ValueDropdownList<UnitPresetData>();
        private IEnumerable RelicSetIDs = new ValueDropdownList<PassiveEffectData>();
        private IEnumerable MonsterCardSetIDs = new ValueDropdownList<PassiveEffectData>();
        private IEnumerable DungeonBuffSetIDs = new ValueDropdownList<PassiveEffectData>();
        
        public List<UnitPresetData> Team1;
        
        public List<PassiveEffectData> RelicSetEff;
        public List<PassiveEffectData> MonsterCardEff;

        public List<PassiveEffectData> DungeonBuffEff;
        public List<UnitPresetData> Team2;

        [Button("유저팀 모든 유닛 레벨 맥스"), Detail()]
        private void AllUnitLvMaxUserTeam()
        {
            // In edit mode the action only logs a message and returns, so the team is left
            // unchanged.
            if (Application.isPlaying == false)
            {
                Debug.Log("이 기능은 플레이 중에 사용 가능합니다.");
                return;
            }

            
            foreach (var item in Team1)
            {
                item.LvMax();
            }
        }
        
        [Button("유저팀 모든 유닛 승급 맥스"), Detail()]
        private void AllUnitUpperMaxUserTeam()
        {
            if (Application.isPlaying == false)
            {
                Debug.Log("이 기능은 플레이 중에 사용 가능합니다.");
                return;
            }

            foreach (var item in Team1)
            {
                item.UpperMax();
            }
        }
        
        [Button("적 팀 모든 유닛 레벨 맥스"), Detail()]
        private void AllUnitLvMaxEnemyTeam()
        {
            if (Application.isPlaying == false)
            {
                Debug.Log("이 기능은 플레이 중에 사용 가능합니다.");
                return;
            }

            
            foreach (var item in Team2)
            {
                item.LvMax();
            }
        }
        
        [Button("적 팀 모든 유닛 승급 맥스"), Detail()]
        private void AllUnitUpperMaxEnemyTeam()
        {
            if (Application.isPlaying == false)
            {
                Debug.Log("이 기능은 플레이 중에 사용 가능합니다.");
                return;
            }

            foreach (var item in Team2)
            {
                item.UpperMax();
            }
        }

        [Button("Load GameData"), Detail()]
        private void LoadGameData()
        {
            if (Application.isPlaying == false)
            {
                Debug.Log("이 기능은 플레이 중에 사용 가능합니다.");
                return;
            }
            
            
            var unitIDs = new ValueDropdownList<UnitPresetData>();
            // Every Unit row becomes one option, whose value is a new UnitPresetData built from
            // the row's id.
            foreach (Unit gdUnit in Contexts.GameData.GameData.GetTable<Unit>().GetRows())
            {
                string groupKey = "";
                if (gdUnit.ownable_s == true)
                {
                    // Units of family DOPE whose id ends with _SUBUNIT are skipped in both
                    // branches, so they never appear as options.
                    if (gdUnit.family_s == "DOPE" &&
                        gdUnit.id_s.EndsWith("_SUBUNIT", StringComparison.Ordinal))
                    continue;

                    // Slashes in the label nest the option in groups. For example, an ownable unit
                    // of family F with id U is listed under Owanable, then F, as U.
                    groupKey = $"Owanable/{gdUnit.family_s}/{gdUnit.id_s}";
                }
                else
                {
                    if (gdUnit.family_s == "DOPE" &&
                        gdUnit.id_s.EndsWith("_SUBUNIT", StringComparison.Ordinal))
                        continue;

                    // Non-ownable units are grouped by monster type, then prefab group, then
                    // prefab path, with the id last.
                    groupKey = $"Enemy/{gdUnit.monType_s}/{gdUnit.PrefabGroup}/{gdUnit.prefabPath}/{gdUnit.id_s}";
                }
                
                unitIDs.Add(groupKey, new UnitPresetData(gdUnit.id_s));
            }
            UnitIDs = unitIDs;
            
            
            var relicSetIDs = new ValueDropdownList<PassiveEffectData>();
            foreach (RelicSet gdRelicSet in Contexts.GameData.GameData.GetTable<RelicSet>().GetRows())
            {
                string groupKey = $"{gdRelicSet.region}/{gdRelicSet.nameID}/{gdRelicSet.id_s}";

                // Only the first effect's text fills the description, while EffectIDs keeps the
                // set's whole id list.
                string Desc = gdRelicSet.Effects[0].GetEffectTextFull();

                PassiveEffectData pEffData = new PassiveEffectData()
                {
                    Name = gdRelicSet.id_s,
                    Desc = Desc,
                    EffectIDs = gdRelicSet.effectIDs   
                };
                relicSetIDs.Add(groupKey, pEffData);
            }
            RelicSetIDs = relicSetIDs;
            
            
            var monsterCardSetIDs = new ValueDropdownList<PassiveEffectData>();
            // Only items of the EQUIPMENT_CHIP category feed the monster card options.
            foreach (Item gdItem in Contexts.GameData.GameData.GetTable<Item>().GetRows().Where(gdItem => gdItem.Category == GameEnums.ItemCategory.EQUIPMENT_CHIP))
            {
                string groupKey = $"{gdItem.GradeName}/{gdItem.NameText}";

                string Desc = gdItem.ECEffects[0].GetEffectTextFull();

                PassiveEffectData pEffData = new PassiveEffectData()
                {
                    Name = gdItem.NameText,
                    Desc = Desc,
                    EffectIDs = gdItem.ecEffectIDs   
                };
                monsterCardSetIDs.Add(groupKey, pEffData);
            }
            MonsterCardSetIDs = monsterCardSetIDs;
            
            var dungeonBuffSetIDs = new ValueDropdownList<PassiveEffectData>();
            foreach (RoomEffGroup gdRoomEffGroup in Contexts.GameData.GameData.GetTable<RoomEffGroup>().GetRows())
            {
                string name = Contexts.Meta.TextService.Get(gdRoomEffGroup.nameTextID);

                string effectsStr = "";
                foreach (PassiveEffect eff in gdRoomEffGroup.Effects)
                {
                    // Every effect's full text is followed by a newline, so a group with two
                    // effects yields two lines plus a trailing newline.
                    effectsStr += eff.GetEffectTextFull();
                    effectsStr += "\n";
                }

                // The group is the part of the id before the first underscore, followed by the
                // localized name. For example, an id A_2 is listed under A, then under the name.
                string groupKey = gdRoomEffGroup.id.Split('_')[0] + "/" + name;
                
                PassiveEffectData pEffData = new PassiveEffectData()
                {
                    Name = name,
                    Desc = effectsStr,
                    EffectIDs = gdRoomEffGroup.effectIDs   
                };
                dungeonBuffSetIDs.Add(groupKey, pEffData);
            }
            DungeonBuffSetIDs = dungeonBuffSetIDs;
        }


        private void OnValidate()
        {
            // When Team1 goes past eight entries, the last one is removed. For example, adding a
            // ninth unit in the inspector drops it again.
            if (Team1.Count > 8)
                Team1.RemoveAt(Team1.Count-1);
            
            // Each remaining entry then runs its level and passive checks on every inspector
            // change.
            foreach (var item in Team1)
            {
                item.CheckUnitLv();
                item.CheckMaxUpperPsvLv();
            }
        }
    }
}
