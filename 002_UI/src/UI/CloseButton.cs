using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.Events;

namespace UI
{
    [RequireComponent(typeof(Animator))]
    [DisallowMultipleComponent]
    public class CloseButton : AnimationButton
    {
        /// <summary>
        /// Close clicks make no sound.
        /// </summary>
        protected override void PlayClickSFX()
        {
            //close 버튼은 을 눌렀을 때 정해진 사운드는 없음
        }
    }
}
