using CodeStage.AntiCheat.ObscuredTypes;
using FF.Types;
using FF.Types.Valu;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Serialization;

namespace GameData.JsonObject
{
    /// <summary>
    /// InGame Battle 보상 Table 종류들...  
    /// </summary>
    [Serializable]
    public abstract class RewardBonus : BaseWithStringID
    {
        [SerializeField] List<ValuObj> rewValus;

        public List<ValuObj> RewardValus => rewValus;

        /// <summary>
        /// A protected parameterless constructor keeps the class from being created directly while
        /// still allowing serialization of subclasses.
        /// </summary>
        protected RewardBonus() { } // 추상클래스는 MonoBehv.Awake() 가 동작하지 않아 Base Constructor 만 정의해줄 수 없음.
    }

    [Serializable]
    public class RewardBonusByStageEnter : RewardBonus
    {
        [SerializeField] int area;
        [SerializeField] int wave;
        [SerializeField] int zone;

        [NonSerialized] protected FieldZoneV2 _zone;

        // get
        public int Area => area;
        public int Wave => wave;
        public FieldZoneV2 Zone => _zone;

        /// <summary>
        /// 보상 기준 유닛의 현재 Zone 이 Bonus Zone 보다 같거나 높은 경우.
        ///  (Zone id 세부 Stage 번호는 무시)
        /// 보상은 예: 스테이지 5-10 까지만 1번 받을 수 있으므로 UnitBattle 에서 다른 자동선택을 막아야 하지만 UI 표시
        /// 는 도달한 Zone1 부터 표시해줘야 한다.
        /// </summary>
        public bool IsBonusApplicable(int currZone)
        {
            // Needs Customize to have resolved Zone. A zone id with no row leaves Zone null, and
            // this line then throws.
            return Zone.zone <= currZone; // 이상) 비교
        }

        public override void Customize(IGameData gameData)
        {
            base.Customize(gameData);

            // Looks up the zone by its integer id.
            _zone = gameData.Get<FieldZoneV2>(zone);
        }
    }
    
    [Serializable]
    public class RewardBuffSource : BaseWithStringID { }
    
    [Serializable]
    public class RewardDrop : BaseWithStringID
    {
        [SerializeField] double gold;
        [SerializeField] double crystal;
        [SerializeField] double essence;

        public double GetCrnValue(CrnType crnT)
        {
            switch (crnT)
            {
                case CrnType.gold: return gold;
                case CrnType.crystal: return crystal;
                case CrnType.essence: return essence;

                // Currency types not listed here yield 0 instead of an error.
                default: return 0;
            }
        }
    }
}
