using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;

namespace UI
{
    public class ClearMenuUIStackEventHandler : MonoBehaviour, IClearMenuUIStackEventHandler
    {
        private UIStack _uiStack;

        public void SetUIStack(UIStack uiStack)
        {
            _uiStack = uiStack;
        }

        public void ClearMenuUIStack()
        {
            // This loops until the stack is empty or the top entry has no menu component, and relies on Close removing the top entry.
            while (true)
            {
                var ui = _uiStack.LastOrDefault();
                if (ui == null)
                {
                    break;
                }

                var menuComponent = ui.GetComponent<T1MenuUI>();
                if (menuComponent == null)
                {
                    Debug.LogError("There is no MenuUI components in menu ui.");
                    // The entry cannot be closed here, so stop instead of fetching the same top item
                    // again.
                    break;
                }

                menuComponent.Close();
            }
        }
    }
}
