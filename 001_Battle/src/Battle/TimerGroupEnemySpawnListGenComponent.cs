using CodeStage.AntiCheat.ObscuredTypes;

namespace Battle
{
    /// <summary>
    /// Start time for group enemy spawn list generation. To add similar timers, add a component and
    /// regenerate contexts.
    /// </summary>
    [Battle]
    public class TimerGroupEnemySpawnListGenComponent : Entitas.IComponent
    {
        /// <summary>
        /// 해당 컴포넌트의 시간이 차기 시작하는 시점을 알려주는 컨포넌트
        /// 다른 StartTime컨포넌트들도 마찬가지 다음과 같이 수정이 필요하다면 간단하게 컨포넌트 추가하고 contexts 새로 생성해주면 된다.
        /// 해당 스폰쪽은 새로운 Context에서 PreStartDelayTime컨포넌트를 제거해주면 되고
        /// </summary>
        public ObscuredFloat Value;
    }
}
