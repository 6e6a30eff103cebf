/*
 * Shows or hides this object and its children by toggling enabled on each Renderer and Canvas
 * found under it, without deactivating GameObjects. OnValidate reapplies the serialized flag on
 * inspector edits.
 */
using UnityEngine;

namespace Views.Components {
    public class VisibleComp : MonoBehaviour {

        [SerializeField]
        private bool _visible = true;
        
        public bool Visible {
            get {
                return _visible;
            }
            set {
                ChangeVisible(value);
                _visible = value;
            }
        }

        private void ChangeVisible(bool value) {
            // By default the search skips inactive children, so their renderers keep their state.
            Renderer[] renderer2D = gameObject.GetComponentsInChildren<Renderer>();
            foreach (Renderer renderer in renderer2D) {
                renderer.enabled = value;
            }
            Canvas[] canvases = gameObject.GetComponentsInChildren<Canvas>();
            foreach (Canvas canvas in canvases) {
                canvas.enabled = value;
            }
        }

        private void OnValidate() {
            ChangeVisible(_visible);
        }
    }
}
