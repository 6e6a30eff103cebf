using System;
using System.Collections.Generic;

namespace Meta
{
    /// <summary>
    /// 승급 서비스
    /// 승급에 사용할 유닛 조합 찾기, 승급 시뮬레이션 및 승급 처리(서버 요청 및 통신 처리)
    /// 분해는 승급과 큰 관련이 없으나 선결과제인 승급 방법 통일 작업이 있어 포함
    /// </summary>
    public interface IAscensionService
    {
        /// <summary>
        /// 빠른 재료 선택을 위한 승급 재료 후보 유닛 조합 찾기
        /// 빠른 재료 선택 프로세스 - 대상 유닛의 승급을 가장 빠르게 할 수 있는 재료 후보 캐릭터 추천
        /// </summary>
        IEnumerable<Meta.AscensionServiceComponents.AscendableUnitSet> GetQuickAscendableUnitSets(IEnumerable<int> unitEids);
        
        /// <summary>
        /// 유저가 추천 승급 재료 선택 시 바로 선택할 수 있도록 승급 재료 후보 유닛 조합 찾기
        /// 스펙업 재료 - 승급 후 대상 유닛의 스펙을 가장 높일 수 있도록 재료 후보 캐릭터 추천
        /// </summary>
        IEnumerable<Meta.AscensionServiceComponents.AscendableUnitSet> GetRecommandAscendableUnitSets(IEnumerable<int> unitEids);

        /// <summary>
        /// AscendableUnitSet들에서 승급 재료로 사용할 유닛들 찾기
        /// </summary>
        IEnumerable<int> GetMaterialUnitEids(IEnumerable<Meta.AscensionServiceComponents.AscendableUnitSet> ascendableUnitSets);

        /// <summary>
        /// 유닛셋에 성장유닛이 재료로 있는 지 여부 반환
        /// </summary>
        /// <param name="ascendableUnitSets"></param>
        /// <returns></returns>
        bool IsGrownUnitInMaterialUnits(IEnumerable<Meta.AscensionServiceComponents.AscendableUnitSet> ascendableUnitSets);

        /// <summary>
        /// 승급 프로세스
        /// 일반적인 승급 처리
        /// </summary>
        void Ascend(Meta.AscensionServiceComponents.AscendableUnitSet ascendableUnitSet, Action<FF.Res.UnitAscendV2> callback);

        /// <summary>
        /// 승급 프로세스
        /// 다수의 유닛 승급 처리(코드 간소화를 위해 별도 Ascend 메소드를 하나 더 작성)
        /// </summary>
        void Ascend(IEnumerable<Meta.AscensionServiceComponents.AscendableUnitSet> ascendableUnitSets, Action<FF.Res.UnitAscendV2> callback);
    }
}
