using System.Collections.Generic;
using UI.DungeonEffectWindowComponents;
using UnityEngine;

/// <summary>
/// HUD 던전 영웅 효과 관련 윈도우 모델 뷰를 위한 인터페이스
/// </summary>
namespace UI.DungeonEffectWindowComponents
{
    /// <summary>
    /// HUD 던전 영웅 윈도우 모델 뷰
    /// </summary>
    public interface IDungeonEffectWindowModelView
    {
        /// <summary>
        /// 던전 효과 윈도우 타이틀 획득
        /// </summary>
        string GetTitleName();

        /// <summary>
        /// 던전 효과 Row에 대한 뷰 모델 목록 획득
        /// </summary>
        IEnumerator<IEffectRowModelView> GetEffectRowModelViews();
    }

    /// <summary>
    /// HUD 던전 영웅 Row 모델 뷰
    /// </summary>
    public interface IEffectRowModelView
    {
        /// <summary>
        /// 효과 이름 획득
        /// </summary>
        string GetEffectName();

        /// <summary>
        /// 효과 설명 획득
        /// </summary>
        string GetEffectDesc();

        /// <summary>
        /// 효과 아이콘의 에셋 번들 경로 획득
        /// </summary>
        string GetEffectIconAssetBundlePath();

        /// <summary>
        /// 효과 아이콘의 프리팹 경로 획득
        /// </summary>
        string GetEffectIconPrefabPath();

        /// <summary>
        /// 효과 레벨 획득
        /// </summary>
        int GetEffectLevel();

        /// <summary>
        /// 현재 던전 효과 레벨 표시 버튼에서만 표시되야 하는 지 여부 획득
        /// </summary>
        bool IsRequireShowinLevelPanel();
    }
}
