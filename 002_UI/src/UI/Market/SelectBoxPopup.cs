/*
 * Popup listing selectable items as toggles. Clicking its receive button raises
 * ReceiveButtonClickEvent, and the back button closes it.
 */
using System;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;
using Sirenix.OdinInspector;

using FF;
using FF.Res;
using FF.Types.Valu;
using GameData.JsonObject;
using UnityEngine;

namespace UI.Market
{
    public class SelectBoxPopup : T2MenuUI
    {
        [Serializable]
        public class ItemToggle {
            public string ItemID;
            public GameObject GameObject;
        }

        public List<ItemToggle> ItemToggles;
        public int SelectedToggleIndex;
        public event EventHandler ReceiveButtonClickEvent;

        public void Init(Item gdItem)
        {
        }

        public override void OnAndroidBackButton()
        {
            Close();
        }

        public void OnClickReceiveButton()
        {
            // The sender is the popup itself and the arguments are empty.
            ReceiveButtonClickEvent(this, EventArgs.Empty);
        }
    }
}
