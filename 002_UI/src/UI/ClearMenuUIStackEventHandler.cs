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
            // This loops until the stack is empty and relies on Close removing the top entry.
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
                    // Continue does not remove the entry, so the same top item is fetched again on
                    // the next pass.
                    continue;
                }

                menuComponent.Close();
            }
        }
    }
}
