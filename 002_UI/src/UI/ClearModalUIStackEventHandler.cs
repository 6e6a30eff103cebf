using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;

namespace UI
{
    public class ClearModalUIStackEventHandler : MonoBehaviour, IClearModalUIStackEventHandler
    {
        private UIStack _uiStack;

        public void SetUIStack(UIStack uiStack)
        {
            _uiStack = uiStack;
        }

        public void ClearModalUIStack()
        {
            // This ends when Close has popped each top entry off the stack, or at an entry that cannot be closed.
            while (true)
            {
                var ui = _uiStack.LastOrDefault();
                if (ui == null)
                {
                    break;
                }

                var modalComponent = ui.GetComponent<T2MenuUI>();
                if (modalComponent == null)
                {
                    Debug.LogError("There is no ModalUI components in modal ui.");
                    // The item is not removed here, so stop rather than fetch the same entry again.
                    break;
                }

                modalComponent.Close();
            }
        }
    }
}
