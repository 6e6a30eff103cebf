using CodeStage.AntiCheat.ObscuredTypes;
using FF.Types;
using FF.Types.Valu;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.Serialization;
using Utils = FENVOLIA.Helper.Utils;

namespace GameData.JsonObject
{
    /// <summary>
    /// Range 가 변경되면 DropValu 변경되는 Table 대상.
    /// Stage 등
    /// </summary>
    [Serializable]
    public class RangedReward : BaseWithStringID
    {
        /// <summary>
        /// Base amount before any step is added. Steps hold only the increments on top of it.
        /// </summary>
        [SerializeField] int minReward; // listIntvStep 에 변경표만 적어두고 최소값은 여기에서.
        [SerializeField] string valuType; // tableType 이 Group 인 경우 경화, 파트 드랍이 설정되 들어감.

        /// <summary>
        /// Filled in Customize with every RangedRewardStep whose tableID equals this id, in the
        /// order the loader returns them. It is not sorted here.
        /// </summary>
        [NonSerialized] protected List<RangedRewardStep> _steps; // LazyLoad 로딩 & 해당 tableID 에 대한 List 로 구성.

        // 드랍 재화 type 지정 하는 값에서 부수 Valu 객체.
        public ValuObj ValuObjWithAmt1CountHidden { get; protected set; }

        // Get
        public List<RangedRewardStep> Steps => _steps;

        /// <summary>
        /// Loads the steps and builds a count-hidden template reward of amount 1. A valuType found
        /// in the Currency table must also be a CrnType name, or Enum.Parse throws.
        /// </summary>
        public override void Customize(IGameData gameData)
        {
            base.Customize(gameData);

            _steps = gameData.GetList<RangedRewardStep>().Where(e => e.tableID == id).ToList();

            // 타입이 Currency 데이터 테이블에 있으면 재화 보상, 아니면 아이템 보상.
            if (gameData.Get<Currency>(valuType) != null)
                ValuObjWithAmt1CountHidden = ValuObj.CreateValuCRN((CrnType) Enum.Parse(typeof(CrnType), valuType), 1L, true);
            else
                ValuObjWithAmt1CountHidden = ValuObj.CreateValuITM(valuType, 1, true);
        }

        /// <summary>
        /// rangeValue 가 도달한 Step 들의 배율을 최소값에 더해 보상 계산. (보상 버프 적용분은 buffSrc 표시)
        /// </summary>
        public List<ValuObj> GetCalcRewardForRangeVal(int rangeValue, GameEnums.DictRewardBuffsBySource rewardBuffsBySource = null, string peRewT = null)
        {
            // Steps must come in ascending minVal order, because the loop stops at the first step
            // not yet reached. Example: minReward 10, steps (minVal 0, rate 2.7) and (100, 3.0),
            // rangeValue 150 gives 10 + 2 + 3 = 15.
            List<ValuObj> rewardValus = new List<ValuObj>();
            int rewardAmt = minReward;
            foreach (var step in Steps)
            {
                if (rangeValue < step.minVal) break; // 아직 범위 밖임.
                // Each rate is floored on its own before adding, so 2.7 counts as 2 and fractional
                // parts never add up across steps.
                rewardAmt += (int) Math.Floor(step.multiRate);
            }

            // A total of zero or less returns an empty list, and no buff is applied to it.
            if (rewardAmt > 0)
            {
                ValuObj rewardValu = ValuObj.CreateValuCrnOrItem(valuType, rewardAmt);
                ValuObjUtil.AddValuIntoListMergingMUTABLE(rewardValus, rewardValu);

                // Buffs apply only when both the buff table and the reward-type key are given.
                // Without either, only the base reward is returned.
                if (rewardBuffsBySource != null && !string.IsNullOrEmpty(peRewT))
                {
                    foreach (string buffSrc in rewardBuffsBySource.Keys)
                    {
                        Dictionary<string, float> buffs = rewardBuffsBySource[buffSrc];
                        if (buffs.ContainsKey(peRewT) && buffs[peRewT] > 0f)
                        {
                            // The buff is a percentage of the base total, floored. Example: a 15%
                            // buff on 15 gives floor(2.25) = 2. Each source adds its own entry
                            // tagged with buffSrc.
                            long buffAmt = (long) Math.Floor((double) (rewardAmt * (buffs[peRewT] / 100f)));
                            if (buffAmt > 0L)
                            {
                                ValuObj buffValu = ValuObj.CreateValuCrnOrItem(valuType, buffAmt);
                                buffValu.SetValuProp("buffSrc", buffSrc);
                                ValuObjUtil.AddValuIntoListMergingMUTABLE(rewardValus, buffValu);
                            }
                        }
                    }
                }
            }

            return rewardValus;
        }

        /// <summary>
        /// Relic 등) rangeValue(BattlePower)가 속한 Step 의 Candi들 모두 취합해서 Get.
        /// </summary>
        public List<ValuObj> GetDropRewardCandisForRangeVal(int rangeValue)
        {
            // Collects the candidates of every step reached so far, not just the highest one,
            // merged into one list.
            List<ValuObj> givenRewardValus = new List<ValuObj>();
            foreach (var step in Steps)
            {
                // This relies on the same ascending minVal order as the reward calculation above.
                if (rangeValue < step.minVal) break; // 아직 범위 밖임.

                foreach (var valu in step.CandiValus)
                    ValuObjUtil.AddValuIntoListMergingIMMUTABLE(givenRewardValus, valu);
            }

            return givenRewardValus;
        }
    }

    [Serializable]
    public class RangedRewardStep : BaseWithStringID
    {
        public string tableID;
        [SerializeField] internal int index;
        [SerializeField] internal long minVal;
        [SerializeField] internal long maxVal;
        [SerializeField] internal double multiRate;

        // type 이 Bag 인 경우는 candi 가 보석 1개짜리 Valu 객체로 내부에 Set.
        // 아이템이 range 밖으로 나가더라도 보상표 수정되지 않는다는 보장 침.
        [SerializeField] internal List<ValuObj> dropGCObj_candiValus;

        // Get
        public long MaxVal => maxVal;
        /// <summary>
        /// An absent candidate list reads as a new empty list, so callers can iterate it without a
        /// null check. Adding to the returned list is not stored back.
        /// </summary>
        public List<ValuObj> CandiValus => dropGCObj_candiValus ?? new List<ValuObj>();
    }
}
