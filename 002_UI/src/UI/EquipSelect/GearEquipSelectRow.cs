using UnityEngine;
using Utilities;

namespace UI.EquipSelect
{
    // One candidate gear (owned or cold) in the equip select popup: shows its power for the unit's
    // region and reports its entity ID when the equip button is pressed.
    public class GearEquipSelectRow : MonoBehaviour
    {
        [SerializeField]
        private UnityEngine.UI.Text m_kGearPowerText;
        [SerializeField]
        private UnityEngine.UI.Button m_kEquipButton;

        private int m_nGearOrColdGearEntityID = -1;

        public System.Action<int> FuncOnClickEquip;

        public void Initialize(WorldEntity kGearOrColdGearEntity, string strUnitRegion)
        {
            m_nGearOrColdGearEntityID = kGearOrColdGearEntity.id.Value;
            m_kGearPowerText.text = FFInteger.FormattedStr(kGearOrColdGearEntity.GetGearTotalPower(strUnitRegion), FFInteger.FormatType.Comma);
            m_kEquipButton.onClick.AddListener(() => FuncOnClickEquip?.Invoke(m_nGearOrColdGearEntityID));
        }
    }
}
