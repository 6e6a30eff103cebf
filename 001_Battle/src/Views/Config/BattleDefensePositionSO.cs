/*
 * Per-battle layout asset for defense battles. It holds x positions for five unit slots, the enemy
 * x line at which combat starts, and a melee move limit. It is loaded by battle name, and null is
 * returned when no asset exists for that name.
 */
using System.Collections.Generic;
using Sirenix.OdinInspector;
using UnityEngine;

namespace Views.Config
{
    [CreateAssetMenu(fileName = "New BattleDefensePositionSO", menuName = "ProjectFF/BattleDefensePositionSO")]
    public class BattleDefensePositionSO : AssetSOBase
    {
        [Header("슬롯별 유닛 X 위치")]
        public List<float> DefUnitPosX = new List<float>() {
            4.5f, 5f, 5.5f, 6f, 6.5f
        };
        private const int SLOT_SIZE = 5;

        /// <summary>
        /// Range limits only the inspector input; code can still assign values outside 5 to 15.
        /// </summary>
        [Header("전투 개시 적 위치 선")]
        [Range(5, 15)]
        public float EnemyThresholdX = 10;

        [Header("<정수던전 전용> 근접 유닛의 이동 최대 위치 선")]
        [Range(5, 15)]
        public float MeleeUnitMoveLimitX = 8;
        
        public static BattleDefensePositionSO GetStaticForBattleName(string battleName)
        {
            BattleDefensePositionSO staticForBattleName = Contexts.Meta.AssetService.GetStaticSO<BattleDefensePositionSO>("so", $"Battle/Config/BattleDefensePositionSO_{ battleName }");
            if (staticForBattleName != null)
            {
                return staticForBattleName;
            }
            return null;
        }
        
        void OnValidate()
        {
            // OnValidate is Unity's editor callback after inspector edits. Any list that is not
            // exactly five long is replaced with the defaults 4.5 to 6.5 and an error is logged,
            // so values already entered are lost as well.
            if (DefUnitPosX.Count != SLOT_SIZE)
            {
                Debug.LogError($"Don't change the array size!");

                DefUnitPosX = new List<float>() {
                4.5f, 5f, 5.5f, 6f, 6.5f
                };
            }
        }
    }

}
