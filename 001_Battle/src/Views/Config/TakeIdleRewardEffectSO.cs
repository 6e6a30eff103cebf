/*
 * Settings for the effect played when idle rewards are collected. They cover image counts per step
 * for each reward kind, timing for the multi-image and square-icon styles, and the curve path and
 * scale of the moving images. Steps are read through GetImageAmountStep, which clamps high indexes
 * to the last step.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Views.Config {
  [CreateAssetMenu(fileName = "New TakeIdleRewardEffectSO", menuName = "ProjectFF/TakeIdleRewardEffectSO", order = 2)]
  public class TakeIdleRewardEffectSO : AssetSOBase {
    [System.Serializable]
    public class ImageAmountStep {
      public int gold;
      public int crystal;
      public int essence;
      public int heroExp;
    }

    public List<ImageAmountStep> ImageAmountSteps;

    public ImageAmountStep GetImageAmountStep(int step) {
      // With no steps configured, a new step with every count at 0 is returned instead of
      // throwing.
      if (ImageAmountSteps == null || ImageAmountSteps.Count == 0) {
        return new ImageAmountStep();
      }
      // Steps beyond the list reuse the last entry, so with three steps, a step of 7 returns index
      // 2. A negative step throws from the indexer.
      if (step < ImageAmountSteps.Count) {
        return ImageAmountSteps[step];
      }
      return ImageAmountSteps[ImageAmountSteps.Count - 1];
    }

    [Header("방치 보상 수령 연출 설정")]

    [Header("[다수 이미지 타입] 설정 (각 툴팁으로 설명 확인하세요.)")]
    [Tooltip("연출 그룹(xp-골드-..)의 등장 간격 (초)"), Range(0.0001f, 10)]
    public float ImageGroupGap = 0.4f;
    [Tooltip("그룹 내 이미지 등장 간격 (초)"), Range(0.0001f, 10)]
    public float ImageGap = 0.1f;
    [Tooltip("연출 이동 시간 (초)"), Range(0.0001f, 10)]
    public float ImageMoveTime = 1.0f;

    [Header("[사각 아이콘 타입] 설정 (각 툴팁으로 설명 확인하세요.)")]
    [Tooltip("아이콘 등장 간격 (초)"), Range(0.0001f, 10)]
    public float IconGap = 0.3f;
    [Tooltip("연출 이동 시간 (초)"), Range(0.0001f, 10)]
    public float IconMoveTime = 1.0f;

    [Header("[곡선 이동 연출] 설정 (각 툴팁으로 설명 확인하세요.)")]
    [Tooltip("곡선 이동 시 중심 선 길이 대 경유지가 있을 수 있는 영역 깊이의 최소 비율"), Range(-1.99f, 1.99f)]
    public float CurveMovementWayPointAreaMinDepthRate = -1.1f;
    [Tooltip("곡선 이동 시 중심 선 길이 대 경유지가 있을 수 있는 영역 깊이의 최대 비율"), Range(-1.99f, 1.99f)]
    public float CurveMovementWayPointAreaMaxDepthRate = 0.35f;
    [Tooltip("곡선 이동 시 중심 선 길이 대 경유지가 있을 수 있는 영역 너비의 비율"), Range(0, 1)]
    public float CurveMovementWayPointAreaWidthRate = 0.5f;
    /// <summary>
    /// Images scale from StartScale to EndScale. The ranges keep the start at 1 or more and the end
    /// at 1 or less.
    /// </summary>
    [Tooltip("곡선 이동 대상의 시작 스케일"), Range(1, 10)]
    public float StartScale = 1.0f;
    [Tooltip("곡선 이동 대상의 종료 스케일"), Range(0.01f, 1)]
    public float EndScale = 0.5f;

    public static TakeIdleRewardEffectSO GetStatic() {
      return Contexts.Meta.AssetService.GetStaticSO<TakeIdleRewardEffectSO>(
        WhichAsset.ui, "Const/TakeIdleRewardEffect");
    }
  }
}
