using UnityEngine;

namespace UI.TutorialSupport
{
    /// <summary>
    /// 튜토리얼 지원을 위해 전투에 있는 UI에 제공해야 하는 기능들 모음
    /// </summary>
    public interface IBattleUI
    {
        /// <summary>
        /// 배경을 가리는 UI (니어제로 의뢰, 물음표 몬스터 일람) 가 열려 있는 지 판별하는 함수
        /// </summary>
        bool IsAnyBaseCoveringUIOpen();

        /// <summary>
        /// T타입의 윈도우가 열려 있는 지 판별하는 함수
        /// </summary>
        bool IsWindowOfTypeVisible<T>() where T : MonoBehaviour;

        /// <summary>
        /// 현재 메인 탭 인덱스를 반환하는 함수
        /// </summary>
        ui.MainTabIndex GetMainTabIndexSeleced();
    }
}
