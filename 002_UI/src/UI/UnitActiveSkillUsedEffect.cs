/*
 * Effect component that looks up its Thumbnail, NameText and SpeechText children and its animator
 * in Awake, and listens for any battle unit's active skill use only while enabled.
 */
using UnityEngine;
using UnityEngine.UI;

namespace UI
{
    public class UnitActiveSkillUsedEffect : MonoBehaviour, IWorldAnyBattleUnitActiveSkillUsedListener
    {
        public string battleName;

        Transform _thumbnailTransform;
        LocalizedText _nameText;
        LocalizedText _speechText;
        string _curUnitID;
        Animator _animator;

        void Awake()
        {
            _thumbnailTransform = this.gameObject.FindDeepChild("Thumbnail").transform;
            _nameText = this.gameObject.FindDeepChild("NameText").GetComponent<LocalizedText>();
            _speechText = this.gameObject.FindDeepChild("SpeechText").GetComponent<LocalizedText>();
            _animator = GetComponentInChildren<Animator>();
        }

        void OnEnable()
        {
            Contexts.World.worldListenerUIEntity.AddWorldAnyBattleUnitActiveSkillUsedListener(this);
        }

        void OnDisable()
        {
            // Disabling also rebinds the animator, which returns it to its default state for the
            // next time the effect is shown.
            Contexts.World.worldListenerUIEntity.RemoveWorldAnyBattleUnitActiveSkillUsedListener(this, true);
            _animator.Rebind();
        }

        public void OnWorldAnyBattleUnitActiveSkillUsed(WorldEntity entity, string UnitID, string BattleName)
        {
        }
    }
}
