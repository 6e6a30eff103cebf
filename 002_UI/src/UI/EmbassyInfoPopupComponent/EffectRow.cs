/*
 * Holds a name Text and a value Text for one effect row.
 */
using UnityEngine;
using UnityEngine.UI;

namespace UI.EmbassyInfoPopupComponent
{
    public class EffectRow : MonoBehaviour
    {
        public Text NameText;
        public Text ValueText;
    }
}
