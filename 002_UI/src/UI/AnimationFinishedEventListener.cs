using UnityEngine;
using UnityEngine.Events;

namespace UI
{
	/// <summary>
	/// 이 Event Listener 스크립트가 있는 Animation에 따라가
	/// Animation Event에 직렬화 하여 Animation 끝날 때 일어나는 Event의 실행자로서,
	/// Unity Event를 실행하기 위해 생성한 필터링 클래스
	/// </summary>
    public class AnimationFinishedEventListener : MonoBehaviour
    {
        public UnityEvent AnimationFinisehdEvent;

        private void Awake ( )
        {

        }

        /// <summary>
        /// Meant as an animation event target; it forwards the end of the animation to the
        /// UnityEvent set in the inspector.
        /// </summary>
        public void OnFinish ( )
        {
            AnimationFinisehdEvent.Invoke();
        }
    }
}
