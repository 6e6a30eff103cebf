/*
 * Inspector settings for the battlefield layout: spawn zone centre and radii, line count and
 * centre line, spawn x positions, spawn pacing, and the opening move speed boost.
 * GetStaticForBattleName first tries an asset named BattlePosition_ plus the battle name, and uses
 * the shared BattlePosition asset when the first load returns null.
 */
using UnityEngine;
using System.Collections.Generic;


namespace Views.Config {
  [CreateAssetMenu(fileName = "New BattlePositionSO", menuName = "ProjectFF/BattlePositionSO")]
  public class BattlePositionSO : AssetSOBase {
    [Header("[전장] 스폰 존 y 중심 좌표")]
    [Range(0, 5f)] public float SpawnCenterY = 1.88f;
    [Header("[전장] 아군 스폰 존 y 반지름")]
    [Range(0, 2.5f)] public float DistYPlayer = 1.0f;
    [Header("[전장] 적 스폰 존 y 반지름")]
    [Range(0, 2.5f)] public float DistYEnemy = 0.7f;
    [Header("[전장] 전장 라인 개수(스폰 존을 해당 개수로 나눠서 사용)")]
    [Range(1, 15f)] public int SlotCountInWorldStand = 5;
    [Header("[전장] 중심 라인 설정(2가 디폴트)")]
    [Range(1, 15f)] public int CenterSlotIndex = 2;
    [Header("[캐릭터 배치] 일반 스폰 y 좌표 보정값")]
    [Range(0, 1)] public float YOffsetRateInSlot = 0.1f;
    [Header("[캐릭터 배치] 캐릭터의 스폰 y좌표 보정값")]
    [Range(-5f, 5f)] public float UnitSpawnYCorrection;
    [Header("[캐릭터 배치] Unit 테이블의 atkRange가 이 값 이하인 유닛을 '근거리'로 취급 (yIndex가 동일할 경우 근거리를 전장 라인 아래 배치)")]
    [Range(0, 2.5f)] public float MaxRangeForNear = 1.0f;
    [Header("[캐릭터 배치] 그룹 스폰 몬스터의 스폰 y좌표 랜덤 보정값(겹치기 방지)")]
    [Range(0, 1f)] public float UnitGroupSpawnYRandomRadius;
    [Header("[스폰] 아군 캐릭터의 스폰 존 x 좌표")]
    [Range(-4f, 20f)] public float SpawnLocXUser = 1.5f;
    [Header("[스폰] 적 캐릭터의 스폰 존 x좌표")]
    [Range(-4f, 20f)] public float SpawnLocXEnemy = 14.5f;
    [Header("[스폰] 아군 캐릭터 스폰 간격")]
    [Range(0.1f, 1)] public float UserSpawnCooltime = 0.1f;
    [Header("[스폰] 아군 캐릭터 추가 스폰 존 x 좌표(방치 전투)")]
    [Range(0, 10f)] public float SpawnLocXUserRadius;
    [Header("[스폰] 적 캐릭터 추가 스폰 존 x 좌표(방치 전투)")]
    [Range(-4, 20f)] public List<float> SpawnLocXEnemyMore = new List<float>();
    [Header("[연출] 전투 시작 시 유닛 이속 부스트")]
    [Range(1f, 10f)] public float InitialMoveSpeedBoost = 4;
    [Header("[연출]정수의 샘 시작 연출용 딜레이")]
    [Range(0, 10f)] public float InciEsncEnemySpawnDelay = 4f;

    public static BattlePositionSO GetStaticForBattleName(string battleName) {
      // battleName 개별 파일이 없으면 기본 파일로 취급
      var so = Contexts.Meta.AssetService.GetStaticSO<BattlePositionSO>(
        WhichAsset.so, $"Battle/Config/BattlePosition_{battleName}");
      return so != null ? so : Contexts.Meta.AssetService.GetStaticSO<BattlePositionSO>(
        WhichAsset.so, "Battle/Config/BattlePosition");
    }

    /// <summary>
    /// Returns half the gap between the enemy and user spawn x values. With the defaults this is
    /// (14.5 - 1.5) / 2 = 6.5.
    /// </summary>
    public float GetCenterSpawnLocXPos() {
      return (SpawnLocXEnemy - SpawnLocXUser) / 2;
    }
  }
}
