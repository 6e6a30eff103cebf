/*
 * Holds the widgets that UpdateEffectRows fills: the name, the current value, and an optional plus
 * marker with the next value.
 */
using UnityEngine;
using UnityEngine.UI;

namespace UI.EmbassyComponent
{
    // Embassy!.EmbassyEffectUI.EmbassyBonusPanel.EffectRows[0~3]
    public class EffectRow : MonoBehaviour
    {
        public Text NameText;
        public Text ValueText;
        public GameObject PlusTextPanel;
        public Text NextValueText;
    }
}
