/*
 * Shows one row of a unit picker for test battles. SetUnit fills the id, grade and name labels
 * from a Unit row and stores the team. Pressing AddButton passes the stored unit id to
 * TestBattleHelper.AddUnit for that side.
 */
using GameData.JsonObject;
using GameEnums;
using Meta;
using UnityEngine;
using UnityEngine.Serialization;
using UnityEngine.UI;
using Text = UnityEngine.UI.Text;

namespace UI.TestBattle
{
    using Unit = GameData.JsonObject.Unit;
    public class TestBattleUnitAddButton : MonoBehaviour
    {
        private Unit _dUnit;

        public Text UnitID;
        public Text UnitName;
        public Text UnitRarity;

        public AnimationButton AddButton;

        public Color DummySkinColor;
        
        private int _team;

        /// <summary>
        /// The listener is added on enable and removed on disable, so toggling the row does not
        /// stack handlers.
        /// </summary>
        private void OnEnable()
        {
            AddButton.OnClick.AddListener(OnUnitAddButtonPressed);
        }

        private void OnDisable()
        {
            AddButton.OnClick.RemoveListener(OnUnitAddButtonPressed);
        }

        public void SetUnit(Unit dUnit, int team)
        {
            _dUnit = dUnit;
            _team = team;

            UnitID.text = dUnit.id_s;
            // Enemy boss units also show their ViewID in parentheses after the id.
            if (team == (int)GameEnums.TeamType.Enemy && dUnit.MonType == GameEnums.MonType.M_BOSS)
                UnitID.text += "(" + dUnit.ViewID + ")";
            
            UnitRarity.text = Contexts.Meta.TextService.Get(dUnit.GradeName.ToTextID());
            UnitRarity.color = Contexts.Meta.GetGradeColorList().GetColorForGrade(dUnit.GradeName);
            
            UnitName.text = Contexts.Meta.TextService.Get(dUnit.SkinNameTextID);
            // The name is tinted DummySkinColor when its text id ends with _classic but the unit
            // id does not end with _CLASSIC.
            if (!dUnit.id_s.EndsWith("_CLASSIC") && dUnit.TextID.EndsWith("_classic"))
                UnitName.color = DummySkinColor;
            
        }

        private void OnUnitAddButtonPressed()
        {
            // Team 0 maps to User, and any other value maps to Enemy.
            TestBattleHelper.AddUnit(_team == 0 ? GameEnums.TeamType.User : GameEnums.TeamType.Enemy, _dUnit.id_s);
        }
    }
}
