/*
 * Shows or hides a touch-blocking cover object when the event manager delivers the activate event,
 * listening from Start until OnDestroy.
 */
using UnityEngine;

namespace UI
{
    public class ActivateTouchBlockCoverEventHandler : MonoBehaviour,
        IActivateTouchBlockCoverEventHandler
    {
        public GameObject TouchBlockCover;

        public void Start()
        {
            // Registration is keyed on this GameObject, and the same object is passed to
            // StopListening on destroy.
            FF.GameInst.EventManager.StartListening<IActivateTouchBlockCoverEventHandler>(
                this.gameObject);
        }

        private void OnDestroy()
        {
            FF.GameInst.EventManager.StopListening<IActivateTouchBlockCoverEventHandler>(
                this.gameObject);
        }

        public void OnActivateTouchBlockCoverEvent(bool value)
        {
            TouchBlockCover.SetActive(value);
        }
    }
}
