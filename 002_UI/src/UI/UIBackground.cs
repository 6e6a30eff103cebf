/*
 * Raises ClickedEvent when OnClicked is called, and switches whether the Image receives raycasts,
 * which decides whether the background can be touched at all.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System;

namespace UI
{
    public class UIBackground : MonoBehaviour
    {
        public Image Image;

        public event EventHandler ClickedEvent;

        public void OnClicked()
        {
            ClickedEvent.Invoke(this, EventArgs.Empty);
        }

        public void SetTouchable(bool value)
        {
            Image.raycastTarget = value;
        }
    }
}
