/*
 * Shows one currency's vault amount in a Text and refreshes it whenever any vault value changes,
 * by registering as a listener on the world's vault listener entity. Crystal essence is shown as a
 * plain number and the other currencies in FFInteger's formatted form.
 */
using UnityEngine;
using UnityEngine.UI;
using Entitas;
using FF;
using Utilities;


namespace ui
{
    [RequireComponent(typeof(Text))]
    public class CurrencyTextListener : MonoBehaviour, IWorldAnyVaultValueListener
    {
        public CrnType CurrencyType;
        public Text Amount;

        public void Awake()
        {
            if(Amount == null)
            {
                Amount = GetComponent<Text>();
            }

            // Without the listener entity the text is still filled on enable but does not follow
            // later changes.
            var _luckyCoinLinkE = Contexts.World.worldListenerVaultCurrencyEntity;

            if(_luckyCoinLinkE == null)
            {
                Debug.LogWarning("World context is null.");
                return;
            }

            _luckyCoinLinkE.AddWorldAnyVaultValueListener(this);
        }

        public void OnDestroy() 
        {
            Contexts.World.worldListenerVaultCurrencyEntity.
                RemoveWorldAnyVaultValueListener(this);
        }

        public void OnEnable() 
        {
            UpdateValueText();
        }

        void UpdateValueText()
        {
            long _CurrencyAmount = Contexts.World.GetVaultCurrency(CurrencyType);

            string _strAmount = "";

            if(CurrencyType == CrnType.CryEss)
            {
                _strAmount = _CurrencyAmount.ToString();
            }
            else
            {
                _strAmount = FFInteger.FormattedStr(_CurrencyAmount);
            }
            Amount.text = _strAmount;
        }

        public void OnWorldAnyVaultValue(WorldEntity entity, FF.Res.VaultCrn value)
        {
            // The event's value is ignored; the amount is read again for this component's
            // currency.
            UpdateValueText();
        }
    } 
}
