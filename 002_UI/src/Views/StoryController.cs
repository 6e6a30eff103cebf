/*
 * Routes story commands to unit animations and audio. On enable it indexes the assigned
 * UnitSpineControl components by each of their control tags. Each action method takes a tag, finds
 * every control carrying it and forwards one animation call to each; tags with no controls are
 * ignored. It also hands a chapter swap to the game's story player, plays music and sound effects,
 * and reports the end of the story through OnFinished.
 */
using System;
using System.Collections.Generic;
using Controllers;
using GameData.JsonObject;
using UnityEngine;
using UnityEngine.Events;

namespace Views
{
    [DisallowMultipleComponent]
    public class StoryController : MonoBehaviour
    {
        /// <summary>
        /// A control may list several tags and so be reached through each of them.
        /// </summary>
        public List<UnitSpineControl> UnitSpineControls;
        /// <summary>
        /// Tag-to-controls index filled only in OnEnable; every lookup below reads it, so these
        /// methods rely on the component having been enabled.
        /// </summary>
        private Dictionary<string, HashSet<UnitSpineControl>> _unitSpineCtrls;
        /// <summary>
        /// Returned for unknown tags, so callers get an empty set rather than null.
        /// </summary>
        private static HashSet<UnitSpineControl> EMPTY_USC_HASHSET = new();

        [Header("체크되어 있으면 필드 전투를 보여줍니다.")]
        public bool ShowFieldBattle;

        /// <summary>
        /// Concrete subclass because Unity serializes UnityEvent only through a non-generic type,
        /// which lets OnFinished be wired up in the Inspector.
        /// </summary>
        [Serializable]
        public class StoryFinishedEvent : UnityEvent<bool>
        {
        }

        public StoryFinishedEvent OnFinished;

        public HashSet<UnitSpineControl> GetUnitSpineCtrlsForTag(string ctrlTag)
        {
            if (!_unitSpineCtrls.TryGetValue(ctrlTag, out var uSet))
                return EMPTY_USC_HASHSET;
            return uSet;
        }

        private void OnEnable()
        {
            // Rebuilt on every enable, so changes to UnitSpineControls or a control's ControlTags
            // take effect only after the next disable and enable.
            _unitSpineCtrls = new Dictionary<string, HashSet<UnitSpineControl>>();

            if (UnitSpineControls != null)
            {
                foreach (var usc in UnitSpineControls)
                {
                    // Skips null or destroyed entries through Unity's object truth check.
                    if (!usc)
                        continue;
                    foreach (var ctrlTag in usc.ControlTags)
                    {
                        // The first control with a tag creates its set. Sets ignore duplicates, so
                        // a control listed twice, or carrying a tag twice, is still called once
                        // per command.
                        if (!_unitSpineCtrls.ContainsKey(ctrlTag))
                            _unitSpineCtrls[ctrlTag] = new HashSet<UnitSpineControl>();
                        _unitSpineCtrls[ctrlTag].Add(usc);
                    }
                }
            }
        }

        /// <summary>
        /// Every action method below follows this pattern: an unknown tag returns quietly,
        /// otherwise each control with the tag gets the call. Walk passes 0 and run passes 1, which
        /// StartMoving turns into the running flag.
        /// </summary>
        public void StartMovingWalk(string tag)
        {
            if (!_unitSpineCtrls.TryGetValue(tag, out var set))
                return;
            foreach (var usc in set)
            {
                usc.StartMoving(0);
            }
        }

        public void StartMovingRun(string tag)
        {
            if (!_unitSpineCtrls.TryGetValue(tag, out var set))
                return;
            foreach (var usc in set)
            {
                usc.StartMoving(1);
            }
        }

        public void StopMoving(string tag)
        {
            if (!_unitSpineCtrls.TryGetValue(tag, out var set))
                return;
            foreach (var usc in set)
            {
                usc.StopMoving();
            }
        }

        public void StartTired(string tag)
        {
            if (!_unitSpineCtrls.TryGetValue(tag, out var set))
                return;
            foreach (var usc in set)
            {
                usc.StartTired();
            }
        }

        public void StopTired(string tag)
        {
            if (!_unitSpineCtrls.TryGetValue(tag, out var set))
                return;
            foreach (var usc in set)
            {
                usc.StopTired();
            }
        }

        public void StartStun(string tag)
        {
            if (!_unitSpineCtrls.TryGetValue(tag, out var set))
                return;
            foreach (var usc in set)
            {
                usc.StartStun();
            }
        }

        public void StopStun(string tag)
        {
            if (!_unitSpineCtrls.TryGetValue(tag, out var set))
                return;
            foreach (var usc in set)
            {
                usc.StopStun();
            }
        }

        public void StartSmile(string tag)
        {
            if (!_unitSpineCtrls.TryGetValue(tag, out var set))
                return;
            foreach (var usc in set)
            {
                usc.StartSmile();
            }
        }

        public void StopSmile(string tag)
        {
            if (!_unitSpineCtrls.TryGetValue(tag, out var set))
                return;
            foreach (var usc in set)
            {
                usc.StopSmile();
            }
        }

        public void StartAngry(string tag)
        {
            if (!_unitSpineCtrls.TryGetValue(tag, out var set))
                return;
            foreach (var usc in set)
            {
                usc.StartAngry();
            }
        }

        public void StopAngry(string tag)
        {
            if (!_unitSpineCtrls.TryGetValue(tag, out var set))
                return;
            foreach (var usc in set)
            {
                usc.StopAngry();
            }
        }

        /// <summary>
        /// Attack, Skill1, ActCheer and ActTeleport also clear tired, stun and movement on each
        /// control before acting.
        /// </summary>
        public void Attack(string tag)
        {
            if (!_unitSpineCtrls.TryGetValue(tag, out var set))
                return;
            foreach (var usc in set)
            {
                usc.Attack();
            }
        }

        public void StopAttack(string tag)
        {
            if (!_unitSpineCtrls.TryGetValue(tag, out var set))
                return;
            foreach (var usc in set)
            {
                usc.StopAttack();
            }
        }
        
        public void Skill1(string tag)
        {
            if (!_unitSpineCtrls.TryGetValue(tag, out var set))
                return;
            foreach (var usc in set)
            {
                usc.Skill1();
            }
        }

        public void ActCheer(string tag)
        {
            if (!_unitSpineCtrls.TryGetValue(tag, out var set))
                return;
            foreach (var usc in set)
            {
                usc.ActCheer();
            }
        }
        
        public void ActTeleport(string tag)
        {
            if (!_unitSpineCtrls.TryGetValue(tag, out var set))
                return;
            foreach (var usc in set)
            {
                usc.ActTeleport();
            }
        }

        public void StoryCh03_SwapClingWithErika()
        {
            var storyPlayer = FF.GameInst.StoryPlayer;
            // Does nothing when the game instance currently has no story player.
            if (storyPlayer != null)
            {
                storyPlayer.StoryCh03_SwapClingWithErika();
            }
        }
        
        public void PlayBGM(string trackID)
        {
            // Always plays under the story BGM type, with trackID choosing the track.
            Sound.BGMPlayer.Instance.PlayBGM("bgm", EDefaultBGMType.STORY, true, trackID);
        }

        public void PlaySFX(string soundID)
        {
            AudioController.PlaySFX(soundID, false);
        }
        
        public void StopBGM()
        {
        }

        public void FinishStory(bool skipped)
        {
            // Passes the caller's skipped flag on to every OnFinished listener.
            OnFinished.Invoke(skipped);
        }
    }
}
