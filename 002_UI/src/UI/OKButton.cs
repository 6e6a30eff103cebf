using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;

namespace UI
{
    /// <summary>
    /// UI 팝업창에서 OK 버튼 역할 수행 컴포넌트.
    /// </summary>
    [RequireComponent(typeof(Animator))]
    [DisallowMultipleComponent]
    public class OKButton : AnimationButton
    {
        /// <summary>
        /// OK clicks make no sound.
        /// </summary>
        protected override void PlayClickSFX()
        {
            //ok 버튼은 정해진 사운드는 없음
        }
    }
}
