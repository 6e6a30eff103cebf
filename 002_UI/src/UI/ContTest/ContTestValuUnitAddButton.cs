/*
 * Displays one unit as a test entry: its icon, id, localized rarity name tinted with the grade
 * color, faction and localized skin name. The add button listener follows the enabled state, and
 * SetUnit keeps the unit in a field.
 */
using FF.Types;
using FF.Types.Valu;
using GameEnums;
using UnityEngine;
using UnityEngine.UI;

namespace UI.ContTest
{
    public partial class ContTestValuUnitAddButton: ContTestValuIconBase
    {
        GameData.JsonObject.Unit _dUnit;
        
        public Text UnitID;
        public Text UnitName;
        public Text UnitRarity;
        public Text UnitFaction;
        public AnimationButton AddButton;
        public Color DummySkinColor;

        /// <summary>
        /// Added on enable and removed on disable, so toggling the object never leaves two
        /// subscriptions.
        /// </summary>
        private void OnEnable()
        {
            AddButton.OnClick.AddListener(OnUnitAddButtonPressed);
        }

        private void OnDisable()
        {
            AddButton.OnClick.RemoveListener(OnUnitAddButtonPressed);
        }
        
        public void SetUnit(GameData.JsonObject.Unit dUnit)
        {
            // The icon is built from id_s cast to string, the same value shown in UnitID.
            SetValuIcon(ValuObj.CreateValuUNT((string)dUnit.id_s));

            _dUnit = dUnit;
            UnitID.text = (string)dUnit.id_s;
            UnitRarity.text = Contexts.Meta.TextService.Get(GradeConvert.ToTextID(dUnit.GradeName));
            UnitRarity.color = Contexts.Meta.GetGradeColorList()
                .GetColorForGrade(dUnit.GradeName);
            UnitFaction.text = dUnit.Faction.ToString();
            UnitName.text = Contexts.Meta.TextService.Get(dUnit.SkinNameTextID);
        }
    }
}
