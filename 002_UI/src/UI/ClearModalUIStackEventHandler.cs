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
            // This ends only when Close pops each top entry off the stack.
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
                    // The item is not removed here, so the next pass returns the same entry again.
                    continue;
                }

                modalComponent.Close();
            }
        }
    }
}
