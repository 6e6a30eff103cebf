/*
 * A passive-skill tooltip built on the unit-detail tooltip base. It stores a unit record and sets
 * the base class's skill ID field from the caller.
 */
using UnityEngine;
using UnityEngine.UI;
using UI.Unit;
using UI.CollectBook;
using Controllers;
using GameData.JsonObject;

namespace UI.CollectBook
{
    public class UICollectBookPassiveSkillTooltip : UnitDetailInfoPassiveSkillTooltip
    {
        private GameData.JsonObject.Unit m_kUnitInfo;

        public void Initialize(GameData.JsonObject.Unit kUnitInfo, string strPassiveSkillID)
        {
            m_kUnitInfo = kUnitInfo;
            _passiveSkillID = strPassiveSkillID;
        }


    }
}
