using CodeStage.AntiCheat.ObscuredTypes;
using Entitas;
using Entitas.CodeGeneration.Attributes;

namespace Battle
{
    /// <summary>
    /// The Any event notifies every listener on change. Same timer role as the group version.
    /// </summary>
    [Battle]
    [Event(EventTarget.Any)]
    public class TimerInciEsncEnemySpawnListGenComponent : Entitas.IComponent
    {
        /// <summary>
        /// 해당 컴포넌트의 시간이 차기 시작하는 시점을 알려주는 컨포넌트
        /// 다른 StartTime컨포넌트들도 마찬가지 다음과 같이 수정이 필요하다면 간단하게 컨포넌트 추가하고 contexts 새로 생성해주면 된다.
        /// 해당 스폰쪽은 새로운 Context에서 PreStartDelayTime컨포넌트를 제거해주면 되고
        /// 이벤트로 처리하면서 Unit 자체가 Tag 처럼 쓰이던 것을 없앴기 때문에 이벤트 전용 Context 를 만들어줌
        /// </summary>
        public ObscuredFloat Value;
    }
}
