/*
 * Timing and curve path settings for the daily and weekly mission reward effect. It uses the same
 * image and curve fields and defaults as the idle reward effect, without the icon, scale or step
 * settings.
 */
using UnityEngine;

namespace Views.Config {
  [CreateAssetMenu(fileName = "New TakeMissionQuestRewardEffectSO", menuName = "ProjectFF/TakeMissionQuestRewardEffectSO", order = 2)]
  public class TakeMissionQuestRewardEffectSO : AssetSOBase {
  
    [Header("미션 일별, 주간별 수령 연출 설정")]

    [Header("Quest Reward 이미지 설정 (각 툴팁으로 설명 확인하세요.)")]
    [Tooltip("Quest Reward 이미지의 등장 간격 (초)"), Range(0.0001f, 10)]
    public float ImageGroupGap = 0.4f;
    [Tooltip("Quest Reward 이미지 이미지 등장 간격 (초)"), Range(0.0001f, 10)]
    public float ImageGap = 0.1f;
    /// <summary>
    /// The ranges keep every gap and move time at 0.0001 seconds or more, so the inspector cannot
    /// store a zero interval.
    /// </summary>
    [Tooltip("연출 이동 시간 (초)"), Range(0.0001f, 10)]
    public float ImageMoveTime = 1.0f;

    [Header("[곡선 이동 연출] 설정 (각 툴팁으로 설명 확인하세요.)")]
    [Tooltip("곡선 이동 시 중심 선 길이 대 경유지가 있을 수 있는 영역 깊이의 최소 비율"), Range(-1.99f, 1.99f)]
    public float CurveMovementWayPointAreaMinDepthRate = -1.1f;
    [Tooltip("곡선 이동 시 중심 선 길이 대 경유지가 있을 수 있는 영역 깊이의 최대 비율"), Range(-1.99f, 1.99f)]
    public float CurveMovementWayPointAreaMaxDepthRate = 0.35f;
    [Tooltip("곡선 이동 시 중심 선 길이 대 경유지가 있을 수 있는 영역 너비의 비율"), Range(0, 1)]
    public float CurveMovementWayPointAreaWidthRate = 0.5f;

    public static TakeMissionQuestRewardEffectSO GetStatic() {
      return Contexts.Meta.AssetService.GetStaticSO<TakeMissionQuestRewardEffectSO>(
        WhichAsset.ui, "Const/TakeMissionQuestRewardEffectSO");
    }
  }
}
