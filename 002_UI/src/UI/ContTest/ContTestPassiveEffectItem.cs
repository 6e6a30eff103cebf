/*
 * Fills the text fields of one row describing a passive effect instance from a world entity. It
 * shows the effect id and use type, then resolves a readable parent name. The parent type chooses
 * which game data table is looked up with the instance's ParentID and how the name is built. Last,
 * it shows the effect's full description.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using GameData.JsonObject;
using GameEnums;
using UnityEngine;
using UnityEngine.UI;
using Text = UnityEngine.UI.Text;

using UPEC = GameEnums.PassiveEffectParentType;


namespace UI.ContTest
{
    public class ContTestPassiveEffectItem : MonoBehaviour
    {
        public Text effectID;
        public Text useType;
        public Text parentName;
        public Text descText;

        private PassiveEffectParentType _passiveEffectParentType;

        public void Init(WorldEntity psvEffInstE)
        {
            // Kept for the description written at the end, after the parent name has been
            // resolved.
            var psvEffect = psvEffInstE.worldPassiveEffectData.Data;


            var stringID = psvEffInstE.worldPassiveEffectData.Data.effectID_s;
            effectID.text = $"EffectID: {stringID}";
            useType.text = $"UseType: {psvEffInstE.worldPassiveEffectData.Data.useType_s}";

            // The parent type decides which table ParentID refers to; the same id means different
            // records under different cases.
            var parentType = psvEffInstE.worldPassiveEffectInst.ParentType;

            switch (parentType)
            {
                case UPEC.NEW_PASSIVE_SKILL:
                    // Two lookups are needed: the skill row gives the concept id, and the concept
                    // holds the name text id, giving labels such as "Name No.2 Lv.5".
                    var psvSkill = Contexts.GameData.Get<PassiveSkill_V3>(psvEffInstE.worldPassiveEffectInst.ParentID);
                    var psvSkillConcept = Contexts.GameData.Get<UnitPassiveSkillConcept>(psvSkill.conceptID);

                    parentName.text = $"{Contexts.Meta.TextService.Get(psvSkillConcept.NameTextID)} No.{psvSkill.skillNo_s} Lv.{psvSkill.skillLv_s}";
                    break;
                case UPEC.UPPER_PASSIVE_SKILL:
                    var uppSkill = Contexts.GameData.Get<UpperPassiveSkill_V3>(psvEffInstE.worldPassiveEffectInst.ParentID);
                    var uppSkillConcept = Contexts.GameData.Get<UnitPassiveSkillConcept>(uppSkill.conceptID);

                    parentName.text = $"{Contexts.Meta.TextService.Get(uppSkillConcept.NameTextID)} Lv.{uppSkill.skillLv_s}";
                    break;
                case UPEC.SYNERGY:
                    // The synergy effect only points to its synergy through synergyID_s, and the
                    // name is taken from that synergy.
                    var psvSetEffect = Contexts.GameData.Get<SynergyEffect>(psvEffInstE.worldPassiveEffectInst.ParentID);
                    var psvSet = Contexts.GameData.Get<Synergy>(psvSetEffect.synergyID_s);

                    parentName.text = Contexts.Meta.TextService.Get(psvSet.NameTextID);
                    break;
                case UPEC.HASHTAG:
                    var hashTag = Contexts.GameData.Get<Hashtag>(psvEffInstE.worldPassiveEffectInst.ParentID);

                    // Hashtags supply their name text directly, with no text service lookup.
                    parentName.text = hashTag.NameText;
                    break;
                case UPEC.GEAR:
                    var gear = Contexts.GameData.Get<Gear>(psvEffInstE.worldPassiveEffectInst.ParentID);

                    // The text key is built from three gear fields: specialty "A", part "B" and
                    // nameID "C" give the key "A_B_C".
                    var gearNamekey = gear.specialty + "_" + gear.part + "_" + gear.nameID;
                    parentName.text = Contexts.Meta.TextService.Get(gearNamekey);
                    break;
                case UPEC.RELIC:
                    var relic = Contexts.GameData.Get<Relic>(psvEffInstE.worldPassiveEffectInst.ParentID);

                    parentName.text = Contexts.Meta.TextService.Get(relic.NameTextID);
                    break;
                case UPEC.RELIC_SET:
                    var set = Contexts.GameData.Get<RelicSet>(psvEffInstE.worldPassiveEffectInst.ParentID);
                    parentName.text = Contexts.Meta.TextService.Get(set.NameTextID);
                    break;
                case UPEC.EMBASSY_SKILL:
                    // These content parent types have no data lookup here, so the label shows a
                    // fixed prefix with the effect id.
                    parentName.text = $"EmbassySkillEff effectID: {psvEffInstE.worldPassiveEffectData.Data.effectID_s}";
                    break;
                case UPEC.EMBASSY_SKILL_BONUS:
                    parentName.text = $"EmbassySkillBonusEff effectID: {psvEffInstE.worldPassiveEffectData.Data.effectID_s}";
                    break;
                case UPEC.ABYSS:
                    parentName.text = $"Abyss effectID: {psvEffInstE.worldPassiveEffectData.Data.effectID_s}";
                    break;
                case UPEC.ASSAULT:
                    parentName.text = $"Assault effectID: {psvEffInstE.worldPassiveEffectData.Data.effectID_s}";
                    break;
                case UPEC.CLASH:
                    parentName.text = $"Clash effectID: {psvEffInstE.worldPassiveEffectData.Data.effectID_s}";
                    break;
                case UPEC.NIGHTMARE:
                    parentName.text = $"Nightmare effectID: {psvEffInstE.worldPassiveEffectData.Data.effectID_s}";
                    break;
                default:
                    // Any parent type without a case throws here, before the description is set,
                    // so each new enum value needs its own case for the row to fill.
                    throw new System.ArgumentOutOfRangeException(nameof(parentType), parentType, null);
            }

            descText.text = psvEffect.GetEffectTextFull();
        }
    }
}
