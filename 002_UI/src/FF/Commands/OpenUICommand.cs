/*
 * Opens a menu UI prefab, optionally from a named asset bundle, and reports the command as
 * executed only when that menu's StartEvent fires, not when opening is requested.
 */
using System;
using UnityEngine;
using UI;

namespace FF.Commands
{
    public class OpenUICommand : Command
    {
        public OpenUICommand(string assetBundleName, string prefabPath)
        {
            _assetBundleName = assetBundleName;
            _prefabPath = prefabPath;
        }

        public OpenUICommand(string prefabPath)
        {
            _prefabPath = prefabPath;
        }

        /// <summary>
        /// The handler removes itself on the first StartEvent, so the executed event fires once; if
        /// the object has no MenuUI component, the executed event is not raised.
        /// </summary>
        private void OnOpenMenuUI(GameObject go)
        {
            var ui = go.GetComponent<MenuUI>();
            if (ui == null)
            {
                return;
            }

            EventHandler onStart = null;
            onStart = (sender, args) =>
            {
                ui.StartEvent -= onStart;
                TriggerExecutedEvent();
            };
            ui.StartEvent += onStart;
        }

        public override void Execute()
        {
            // The one-argument constructor leaves the bundle name null, which selects the overload
            // without a bundle.
            if (string.IsNullOrEmpty(_assetBundleName))
            {
                UIOpener.OpenMenuUI(_prefabPath, OnOpenMenuUI);
            }
            else
            {
                UIOpener.OpenMenuUI(_assetBundleName, _prefabPath, OnOpenMenuUI);
            }
        }

        private string _assetBundleName;
        private string _prefabPath;
    }
}
