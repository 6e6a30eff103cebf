/*
 * Value card that shows only an amount: SetCard writes the count as plain digits and hides the
 * label when the count is zero or negative.
 */
using FF;
using FF.Types;
using FF.Types.Valu;
using GameData.JsonObject;
using Meta;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Vault = FF.Res.Vault;

namespace UI
{
    public class HeroXPCard : ValuCard
    {
        public LocalizedText amountText;

        public void SetCard(int count)
        {
            amountText.gameObject.SetActive(count > 0);
            amountText.SetText(count.ToString());
        }
    }
}
