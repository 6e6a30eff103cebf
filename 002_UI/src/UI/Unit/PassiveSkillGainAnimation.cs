/*
 * Plays the notice shown when a unit gains or levels up a passive skill. Init stores the skill
 * concept id and level, parks the Animator in Idle, and fills the alarm text, the skill name and
 * the icon from game data. Play and Stop then switch between the Play and Idle triggers. Each
 * trigger change first clears all pending triggers, so only the newest one is acted on.
 */
using UnityEngine;
using UnityEngine.UI;
using GameData.JsonObject;
using GameData;
using UnityEngine.Events;
using Meta;
using Text = UnityEngine.UI.Text;

namespace UI.Unit
{
    public class PassiveSkillGainAnimation : MonoBehaviour
    {
        public Text AlarmText;
        public Text SkillNameText;
        public GameObject IconPanel;
        public Animator Animator;
        GameObject _icon;
        string _conceptID;
        int _level;
        public UnityEvent PlayAfterEffectEvent;
        
        public void Init(string conceptID, int level)
        {
            _conceptID = conceptID;
            _level = level;

            ResetAllTrigger(Animator);
            Animator.SetTrigger("Idle");
            
            UpdateAlarmText();
            UpdateSkillNameText();
            UpdateIconPanel();
        }

        public void Play()
        {
            ResetAllTrigger(Animator);
            Animator.SetTrigger("Play");
        }
        
        public void Stop()
        {
            ResetAllTrigger(Animator);
            Animator.SetTrigger("Idle");
        }

        
        void UpdateAlarmText()
        {
            // Level 1 shows the unlocked message; any other level shows the level-up message.
            if(1 == _level)
                AlarmText.text = Contexts.Meta.TextService.Get("UNIT_DETAIL_INFO_PASSIVE_SKILL_UNLOCKED");
            else
                AlarmText.text = Contexts.Meta.TextService.Get("UNIT_DETAIL_INFO_PASSIVE_SKILL_LEVEL_UP");
        }
        
        void UpdateSkillNameText()
        {
            UnitPassiveSkillConcept unitPassiveSkillConcept = Contexts.GameData.Get<UnitPassiveSkillConcept>(_conceptID);
            // The name format receives the level and the already localized skill name.
            SkillNameText.text = Contexts.Meta.TextService.Get("UNIT_DETAIL_INFO_PASSIVE_SKILL_NAME_FORMAT", _level, Contexts.Meta.TextService.Get(unitPassiveSkillConcept.NameTextID));
        }
        
        public void UpdateIconPanel()
        {
            // An earlier icon is destroyed before the new one is made, so repeated updates do not
            // stack icons.
            if (_icon != null)
            {
                Destroy(_icon);
            }
            
            UnitPassiveSkillConcept unitPassiveSkillConcept = Contexts.GameData.Get<UnitPassiveSkillConcept>(_conceptID);
            PrefabAsset iconAsset = Contexts.Meta.AssetService.LoadAssetPrefab("ui", "UIImage/UnitPsvSkillIcon/" + unitPassiveSkillConcept.iconPath);
            if (iconAsset != null)
            {
                _icon = iconAsset.CreateInst(IconPanel.transform, false);
                // Placed first among the panel's children, so it draws behind the other children.
                _icon.transform.SetAsFirstSibling();
            }
        }
        
        
        protected void ResetAllTrigger(Animator animator)
        {
            var parameters = animator.parameters;
            foreach (var parameter in parameters)
                animator.ResetTrigger(parameter.name);
        }

        /// <summary>
        /// Forwards to the PlayAfterEffectEvent listeners.
        /// </summary>
        public void OnPlayAfterEffectEvent()
        {
            PlayAfterEffectEvent.Invoke();
        }
    }
}
