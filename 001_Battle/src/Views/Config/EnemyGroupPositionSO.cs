/*
 * Holds nine enemy group spawn offsets, loaded from one shared asset. The constructor seeds the
 * offsets, and OnValidate keeps the count at exactly nine.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Views.Config {
  [CreateAssetMenu(fileName = "New EnemyGroupPositionSO", menuName = "ProjectFF/EnemyGroupPositionSO")]
  public class EnemyGroupPositionSO : AssetSOBase {
    private const int SLOT_SIZE = 9;

    [Header("")]
    public List<Vector2> SpawnPos;

    public static EnemyGroupPositionSO GetStatic() {
      return Contexts.Meta.AssetService.GetStaticSO<EnemyGroupPositionSO>(
        WhichAsset.so, "Battle/Config/EnemyGroupPosition");
    }

    private void OnValidate() {
      // Any other count logs an error and replaces the whole list with nine (1, 1) entries, which
      // discards the edited values.
      if (SpawnPos.Count != SLOT_SIZE) {
        Debug.LogError($"스폰 위치는 {SLOT_SIZE}개로 고정입니다!");
        SpawnPos = new List<Vector2>() {
        new Vector2(1, 1),
        new Vector2(1, 1),
        new Vector2(1, 1),
        new Vector2(1, 1),
        new Vector2(1, 1),
        new Vector2(1, 1),
        new Vector2(1, 1),
        new Vector2(1, 1),
        new Vector2(1, 1),
      };
      }
    }

    public EnemyGroupPositionSO() {
      // The offsets are x = -2, -1 and 0, each paired with y = 0, 1 and -1, which forms a
      // three-by-three block.
      SpawnPos = new List<Vector2>() {
        // 큐브형 1
        new Vector2(-2, -0),
        new Vector2(-2, 1),
        new Vector2(-2, -1),
        // 큐브형 2
        new Vector2(-1, 0),
        new Vector2(-1, 1),
        new Vector2(-1, -1),
        // 큐브형 3
        new Vector2(0, 0),
        new Vector2(0, 1),
        new Vector2(0, -1),
      };
    }

  }
}
