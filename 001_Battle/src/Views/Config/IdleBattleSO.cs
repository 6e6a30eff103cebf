/*
 * Idle battle tuning loaded from one shared asset: enemies per wave, spacing between spawns, an
 * enemy level multiplier and battle speed.
 */
using UnityEngine;

namespace Views.Config {
  [CreateAssetMenu(fileName = "New IdleBattleSO", menuName = "ProjectFF/IdleBattleSO", order = 2)]
  public class IdleBattleSO : AssetSOBase {

    public static IdleBattleSO GetStatic() {
      return Contexts.Meta.AssetService
        .GetStaticSO<IdleBattleSO>(WhichAsset.so, "Battle/Config/IdleBattle");
    }

    [Header("방치 전투 관련 설정")]
    [Header("한 단위 전투에서의 적 스폰 수량 (전멸 이후 다시 리젠)")]
    [Range(1, 100)] public int SpawnCount = 10;
    [Header("적 스폰 시 개체 사이의 시간 간격 (초)")]
    [Range(0.001f, 60)] public float SpawnGap = 1.5f;
    [Header("등장하는 적의 레벨 보정값 (데이터에 곱연산)")]
    [Range(0.1f, 10)] public float MobLevelRate = 0.7f;
    [Header("방치 전투 진행 속도 (1.5 = 2배속). 에디터 재시작 또는 다른 전투 진입-탈퇴 시에 적용됨")]
    [Range(0.1f, 3)] public float SpeedRate = 1.2f;

  }
}
