/*
 * Drives a level-up animation for one active skill. Init stores the skill id, returns the animator
 * to Idle, and fills the name text and icon from the skill's game data. Play and Stop switch
 * between the "Play" and "Idle" triggers.
 */
using GameData.JsonObject;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
using Text = UnityEngine.UI.Text;

namespace UI.Unit
{
    public class ActiveSkillLevelUpAnimation : MonoBehaviour
    {
        public Text SkillNameText;
        public GameObject IconPanel;

        public Animator Animator;

        private GameObject _icon;
        private string _atvSkillID;

        public UnityEvent PlayAfterEffectEvent;

        public void Init(string atvSkillID)
        {
            _atvSkillID = atvSkillID;
            // Resetting every trigger first stops a trigger still pending from an earlier call
            // from firing after the new one.
            ResetAllTrigger(Animator);
            Animator.SetTrigger("Idle");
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

        private void UpdateSkillNameText()
        {
            var atvSkill = Contexts.GameData.Get<UnitActiveSkill>(_atvSkillID);
            // The format text receives the skill level and the localized name of the skill's
            // concept.
            SkillNameText.text = Contexts.Meta.TextService.Get("UNIT_DETAIL_INFO_PASSIVE_SKILL_NAME_FORMAT", atvSkill.skillLv_s, Contexts.Meta.TextService.Get(atvSkill.GetConcept().NameTextID));
        }

        public void UpdateIconPanel()
        {
            // The previous icon is destroyed first, so calling Init again does not stack several
            // icons in the panel.
            if (_icon != null)
            {
                Destroy(_icon);
            }

            var atvSkill = Contexts.GameData.Get<UnitActiveSkill>(_atvSkillID);
            var asset = Contexts.Meta.AssetService.LoadAssetPrefab("ui", "UIImage/UnitSkillIcons/" + atvSkill.GetConcept().iconPath);

            if (asset != null)
            {
                _icon = asset.CreateInst(IconPanel.transform, false);
                // Making the icon the first sibling draws it behind the other children of
                // IconPanel.
                _icon.transform.SetAsFirstSibling();
            }
        }

        protected void ResetAllTrigger(Animator animator)
        {
            foreach (var param in animator.parameters)
            {
                animator.ResetTrigger(param.name);
            }
        }

        /// <summary>
        /// Relays to whatever is listening on PlayAfterEffectEvent.
        /// </summary>
        public void OnPlayAfterEffectEvent()
        {
            PlayAfterEffectEvent.Invoke();
        }
    }
}
