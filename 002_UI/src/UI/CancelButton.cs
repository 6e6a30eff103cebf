using UnityEngine;

namespace UI
{
    /// <summary>
    /// UI 팝업창에서 cancel 버튼 역할 수행.
    /// </summary>
    [RequireComponent(typeof(Animator))]
    [DisallowMultipleComponent]
    public class CancelButton : AnimationButton
    {
        /// <summary>
        /// Cancel clicks make no sound.
        /// </summary>
        protected override void PlayClickSFX()
        {
            //cancel은 을 눌렀을 때 정해진 사운드는 없음
        }
    }
}
