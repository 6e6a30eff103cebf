/*
 * Tab whose visibility is its Canvas's enabled flag. Enabling fires EnableCanvasEvent every time,
 * even if the tab is already enabled, and Initialize is an empty hook for subclasses.
 */
using UnityEngine;
using Sirenix.OdinInspector;
using static FF.GameInst;
using FF.Events;

namespace UI {
	[RequireComponent(typeof(Canvas))]
	public class MainTab : MonoBehaviour {

		protected Canvas _canvas;
		public UnityEngine.Events.UnityEvent EnableCanvasEvent;

		protected virtual void Awake() {
			_canvas = GetComponent<Canvas>();
		}

		public virtual void EnableTab(bool enabled) {
			if (_canvas) {
				_canvas.enabled = enabled;
			}

            if (enabled) {
                EnableCanvasEvent.Invoke();
            }
        }

		public virtual void Initialize() {}
	}
}
