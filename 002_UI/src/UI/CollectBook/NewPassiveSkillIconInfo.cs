/*
 * Pairs a passive skill's data record with a maximum level in a holder whose two values are set
 * once by the constructor and only read afterwards.
 */
using UnityEngine;
using UnityEngine.UI;
using UI.Unit;
using UI.CollectBook;
using Controllers;

namespace UI.CollectBook
{
    public class NewPassiveSkillIconInfo
    {
        public GameData.JsonObject.PassiveSkill_V3 PassiveSkillInfo
        {
            get; private set;
        }

        public int MaxLevel
        {
            get; private set;
        }

        public NewPassiveSkillIconInfo(GameData.JsonObject.PassiveSkill_V3 kSkillInfo, int nMaxLevel)
        {
            PassiveSkillInfo = kSkillInfo;
            MaxLevel = nMaxLevel;
        }
    }
}
