/*
 * Closes only the top entry of the stack given through SetModalUIStack, and only if it has a
 * MenuUI component; an empty stack does nothing. SetModalUIStack must run before CloseTopMenuUI.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;

namespace UI {
    public class CloseTopMenuUIEventHandler : MonoBehaviour, ICloseTopMenuUIEventHandler
    {
        private UIStack _menuUIStack;

        public void SetModalUIStack(UIStack menuUIStack)
        {
            _menuUIStack = menuUIStack;
        }

        public void CloseTopMenuUI()
        {
            var ui = _menuUIStack.LastOrDefault();
            if (ui == null)
            {
                return;
            }
            var menuComponent = ui.GetComponent<MenuUI>();
            if (menuComponent == null)
            {
                Debug.LogError("There is no ModalUI components in modal ui.");
                return;
            }
            menuComponent.Close();
        }
    }
}
