/*
 * Sits over another UI element, detects quick horizontal swipes and forwards pointer down, up,
 * exit and click events to the element directly beneath it. That element is found on pointer down
 * by raycasting and taking the hit just after this object. If there is no such hit, every handler
 * returns early until the next pointer down. A drag begun between pointer down and pointer up
 * marks the gesture as a drag, which lets CheckSwipe judge it and stops the click from being
 * forwarded.
 */
namespace UI
{
    using UnityEngine;
    using System.Collections.Generic;
    using UnityEngine.EventSystems;
    using System;

    public class SwipeEventTrigger : MonoBehaviour, IPointerDownHandler,
                                                    IBeginDragHandler,
                                                    IDragHandler,
                                                    IEndDragHandler,
                                                    IPointerUpHandler,
                                                    IPointerExitHandler,
                                                    IPointerClickHandler
    {
        public SwipeEvent SwipeEvent;
        /// <summary>
        /// Minimum swipe distance in screen pixels, and maximum time in seconds from pointer down
        /// to pointer up.
        /// </summary>
        [SerializeField] protected float _swipeThreshold = 40f;
        [SerializeField] protected float _timeThreshold = 0.3f;

        Vector2 _fingerDown;
        DateTime _fingerDownTime;
        Vector2 _fingerUp;
        DateTime _fingerUpTime;
        GameObject _behindTraget;
        bool _isDragging = false;

        public void OnPointerDown(PointerEventData eventData)
        {
            _isDragging = false;
            _behindTraget = GetBehindTarget(eventData);
            if (_behindTraget == null)
            {
                return;
            }
            _fingerDown = eventData.position;
            _fingerUp = eventData.position;
            _fingerDownTime = System.DateTime.Now;
            ExecuteEvents.Execute(_behindTraget, eventData, ExecuteEvents.pointerDownHandler);
        }

        public void OnBeginDrag(PointerEventData eventData)
        {
            _isDragging = true;
        }

        /// <summary>
        /// Empty, but implementing IDragHandler is what makes the EventSystem send OnBeginDrag to
        /// this object.
        /// </summary>
        public void OnDrag(PointerEventData eventData)
        {
        }

        public void OnEndDrag(PointerEventData eventData)
        {
        }

        public void OnPointerUp(PointerEventData eventData)
        {
            if (_behindTraget == null)
            {
                return;
            }
            _fingerUp = eventData.position;
            _fingerUpTime = System.DateTime.Now;

            CheckSwipe();
            ExecuteEvents.Execute(_behindTraget, eventData, ExecuteEvents.pointerUpHandler);
        }

        public void OnPointerExit(PointerEventData eventData)
        {
            if (_behindTraget == null)
            {
                return;
            }
            ExecuteEvents.Execute(_behindTraget, eventData, ExecuteEvents.pointerExitHandler);
        }

        public void OnPointerClick(PointerEventData eventData)
        {
            if (_isDragging || _behindTraget == null)
            {
                return;
            }
            ExecuteEvents.Execute(_behindTraget, eventData, ExecuteEvents.pointerClickHandler);
        }

        private GameObject GetBehindTarget(PointerEventData eventData)
        {
            List<RaycastResult> rrs = new List<RaycastResult>();
            EventSystem.current.RaycastAll(eventData, rrs);

            // Compares instance IDs to find this object among the raycast hits, which are sorted
            // front to back, so the next entry is whatever lies directly behind it.
            int isExistIndex = rrs.FindIndex(item => item.gameObject.GetInstanceID() == this.gameObject.GetInstanceID());
            if(isExistIndex < 0)
            {
                return null;
            }

            int nextIndex = isExistIndex + 1;
            if(rrs.Count <= nextIndex)
            {
                return null;
            }

            return rrs[nextIndex].gameObject;
        }

        private void CheckSwipe()
        {
            if (!_isDragging)
            {
                return;
            }

            // Timing uses DateTime.Now wall-clock time, so Time.timeScale does not affect it.
            var time = (float)_fingerUpTime.Subtract(_fingerDownTime).TotalSeconds;
            var delta = _fingerUp - _fingerDown;

            if (time > _timeThreshold)
            {
                return;
            }

            if (delta.magnitude < _swipeThreshold)
            {
                return;
            }

            Vector2 v = delta.normalized;
            // Adding 360 before the modulo moves Atan2's range of -180 to 180 degrees onto 0 to
            // 360; a delta of (0, -50) gives -90, which becomes 270.
            float angle = (360 + Mathf.Atan2(v.y, v.x) * Mathf.Rad2Deg) % 360;

            // Motion toward the left (135 to 225 degrees) raises SwipeDirection.Right, and motion
            // toward the right (315 to 45 degrees) raises Left. A delta of (-100, 10) gives about
            // 174 degrees and so raises Right. Mostly vertical swipes raise nothing.
            if (angle >= 135 && angle < 225)
            {
                this.SwipeEvent.Invoke(SwipeDirection.Right);
            }
            else if ((angle >= 315 && angle < 360) || (angle >= 0 && angle < 45))
            {
                this.SwipeEvent.Invoke(SwipeDirection.Left);
            }
        }
    }
}
