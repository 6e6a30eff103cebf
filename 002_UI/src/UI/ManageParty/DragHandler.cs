/*
 * Turns pointer down, drag and up on an Image into begin, move and end drag events. A drag begins
 * when the pointer moves farther than Threshold on either axis from where it was pressed, or when
 * HoldTime runs out. Once dragging, each OnDrag reports Input.mousePosition through DragEvent, and
 * OnPointerUp ends the drag. Awake gives every event an empty handler so Invoke never meets a null
 * delegate. The two reset methods remove all subscribers and add the empty handler back.
 */
using UI;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace UI.ManageParty
{
    [DisallowMultipleComponent]
    [RequireComponent(typeof(Image))]
    public class DragHandler : MonoBehaviour, IPointerDownHandler, IPointerUpHandler, IDragHandler
    {
        // 드래그 시작 조건
        public float Threshold; // 이동거리
        public float HoldTime;  // 홀드 시간

        public event System.EventHandler BeginDragEvent;
        public event System.EventHandler EndDragEvent;
        public event System.EventHandler<Vector3> DragEvent;

        // 홀드 판정 남은 시간
        private float _remainHoldTime = 0f;
        // 홀드 여부
        private bool _isHolding = false;
        // 드래그 여부
        private bool _isDragging;
        // 드래그 시작 지점
        private Vector3 _pointerDownPosition;
        // 드래그 핸들러 컴포넌트의 이미지
        private Image _image;

        private void Awake()
        {
            _isDragging = false;
            BeginDragEvent += (sender, args) =>
            { };
            EndDragEvent += (sender, args) =>
            { };
            DragEvent += (sender, pos) =>
            { };
            _image = GetComponent<Image>();
        }

        /// <summary>
        /// Clears hold and drag state without raising EndDragEvent, so a drag cut short this way
        /// gets no end notice.
        /// </summary>
        public void Reset()
        {
            _isHolding = false;
            _remainHoldTime = 0f;
            _isDragging = false;
        }

        public void OnPointerDown(PointerEventData eventData)
        {
            // Stores the press point as Input.mousePosition, in screen pixels, so the threshold is
            // compared in pixels.
            _pointerDownPosition = Input.mousePosition;
            _isHolding = true;
            _remainHoldTime = HoldTime;
        }

        public void OnPointerUp(PointerEventData eventData)
        {
            _isHolding = false;
            _remainHoldTime = 0f;
            // EndDragEvent fires only if a drag had begun; a plain tap just clears the hold state.
            if (_isDragging)
            {
                _isDragging = false;
                EndDragEvent.Invoke(this, System.EventArgs.Empty);
            }
        }

        public void OnDrag(PointerEventData eventData)
        {
            if (_isDragging)
            {

                DragEvent.Invoke(this, Input.mousePosition);
                return;
            }
            else if (System.Math.Abs(Input.mousePosition.y - _pointerDownPosition.y) > Threshold || System.Math.Abs(Input.mousePosition.x - _pointerDownPosition.x) > Threshold)
            {
                _isDragging = true;
                BeginDragEvent.Invoke(this, System.EventArgs.Empty);
            }
            // The hold timer counts down only while OnDrag is being called, by unscaled frame
            // time, so time-scale changes do not slow it; with HoldTime 0.5 and 0.1 s frames it
            // takes five drag calls.
            if (_remainHoldTime > 0f)
            {
                _remainHoldTime -= Time.unscaledDeltaTime;
                if (_remainHoldTime <= 0)
                {
                    _remainHoldTime = 0;
                    _isDragging = true;
                    BeginDragEvent.Invoke(this, System.EventArgs.Empty);
                }
            }
        }

        public void ResetBeginDragEvent()
        {
            // Safe to read the list here because the empty handler keeps the event non-null after
            // Awake.
            foreach (System.Delegate d in BeginDragEvent.GetInvocationList())
            {
                BeginDragEvent -= (System.EventHandler)d;
            }
            // 아무것도 안하는 함수 등록
            BeginDragEvent += (sender, args) =>
            { };
        }

        public void ResetEndDragEvent()
        {
            foreach (System.Delegate d in EndDragEvent.GetInvocationList())
            {
                EndDragEvent -= (System.EventHandler)d;
            }
            // 아무것도 안하는 함수 등록
            EndDragEvent += (sender, args) =>
            { };
        }
    }
}
