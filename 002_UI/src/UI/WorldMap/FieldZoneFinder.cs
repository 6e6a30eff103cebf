/*
 * Drives an on-screen arrow that points toward a field area. SetDirection turns the arrow and sets
 * the icon and badge angles from it. A touch plays a sound and passes the stored area index to
 * world map popup handlers, so SetAreaIndex should run first.
 */
using Events;
using FF;
using UnityEngine;
using UnityEngine.EventSystems;

namespace UI.WorldMap {
    public class FieldZoneFinder : MonoBehaviour {

        public Transform arrowTransform;
        public Transform iconTransform;
        public GameObject Badge;

        public int AreaIndex { get; protected set; }

        public void SetAreaIndex(int areaIndex) {
            AreaIndex = areaIndex;
        }

        public void SetDirection(Vector3 right) {
            arrowTransform.right = right;
            // The icon's z angle is the arrow's angle negated. For example, an arrow at 90 gives
            // the icon -90, which reads back as 270.
            iconTransform.localEulerAngles = new Vector3(0.0f, 0.0f, -arrowTransform.localEulerAngles.z);
            // The badge copies the icon's angle as read back, for example 270.
            Badge.transform.localEulerAngles = new Vector3(0.0f, 0.0f, iconTransform.localEulerAngles.z);
        }

        public void Touched() {
            Controllers.AudioController.PlaySFX("UI_CHARACTER_MOVE");
            GameInst.EventManager.TriggerEvent<IWorldMapPopupEventHandler>((handler, data) => {
                handler.FinderTouched(AreaIndex);
            });
        }
    }
}
