/*
 * Sinks a button's Content by Depth while the pointer is held on the button. It restores Content
 * on release or when the pointer leaves, and sinks it again if the pointer comes back while still
 * held. The rest position is taken once in Awake, and a non-interactable button never moves its
 * Content.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

namespace ui
{
    [DisallowMultipleComponent]
    [RequireComponent(typeof(Button))]
    class ButtonEx : MonoBehaviour, IPointerEnterHandler, IPointerDownHandler, IPointerUpHandler, IPointerExitHandler
    {
        Button _button;
        public GameObject Content;
        public float Depth;

        Vector3 ContentPosition;

        /// <summary>
        /// True between pointer down and up, so enter and exit move Content only during a hold.
        /// </summary>
        bool _isPressed = false;

        void Awake()
        {
            _button = GetComponent<Button>();
            ContentPosition = Content.transform.localPosition;
        }

        #region IPointerDownHandler implementation
        public void OnPointerDown(PointerEventData eventData)
        {
            _isPressed = true;
            OnButtonDown();
        }
        #endregion

        #region IPointerUpHandler implementation
        public void OnPointerUp(PointerEventData eventData)
        {
            _isPressed = false;
            OnButtonUp();
        }
        #endregion

        #region IPointerEnterHandler implementation
        public void OnPointerEnter(PointerEventData eventData)
        {
            if (_isPressed)
            {
                OnButtonDown();
            }
        }
        #endregion

        #region IPointerExitHandler implementation
        public void OnPointerExit(PointerEventData eventData)
        {
            if (_isPressed)
            {
                OnButtonUp();
            }
        }
        #endregion

        private void OnButtonDown()
        {
            if (!_button.IsInteractable())
            {
                return;
            }
            // Depth is subtracted from the rest y: a rest y of 10 with Depth 4 puts Content at 6.
            Content.transform.localPosition = new Vector3(ContentPosition.x, (ContentPosition.y - Depth), ContentPosition.z);
        }

        private void OnButtonUp()
        {
            if (!_button.IsInteractable())
            {
                return;
            }
            Content.transform.localPosition = new Vector3(ContentPosition.x, ContentPosition.y, ContentPosition.z);
        }
    }
}
