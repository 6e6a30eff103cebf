/*
 * Shows one relic from game data as a test-panel entry with its ID, localized name and icon. The
 * add button is wired only while the component is enabled. SetRelic fills the entry and keeps the
 * relic in a field.
 */
using FF.Types.Valu;
using GameData.JsonObject;
using FENVOLIA.Backend;
using UnityEngine;
using UnityEngine.UI;
using Text = UnityEngine.UI.Text;

namespace UI.ContTest
{
    public partial class ContTestValuRelicButton: ContTestValuIconBase
    {
        Relic _dRelic;
        
        public Text RelicID;
        public Text RelicName;
        public AnimationButton AddButton;
        
        /// <summary>
        /// Pairs with OnDisable so each enable adds one listener and each disable removes it, and
        /// toggling the object does not stack handlers.
        /// </summary>
        private void OnEnable()
        {
            AddButton.OnClick.AddListener(OnRelicAddButtonPressed);
        }

        private void OnDisable()
        {
            AddButton.OnClick.RemoveListener(OnRelicAddButtonPressed);
        }
        
        public void SetRelic(Relic dRelic)
        {
            _dRelic = dRelic;
            RelicID.text = dRelic.id;
            RelicName.text = Contexts.Meta.TextService.Get(dRelic.NameTextID);
            
            SetValuIcon(ValuObj.CreateValuRLC(dRelic.id));
        }
    }
}
