/*
 * Plays its listed sound effects once per enable, on the first frame after enabling, in whichever
 * battle is active at that time; an empty list plays nothing.
 */
using System.Collections.Generic;
using UnityEngine;

namespace Views
{
    public class EffectSoundPlayer : MonoBehaviour
    {
        public List<string> SoundIDs;
        private bool _played;

        void OnEnable()
        {
            _played = false;
        }

        void Update()
        {
            if (SoundIDs.Count == 0)
            {
                return;
            }

            if (_played == false)
            {
                Controllers.AudioController.PlaySFX(FF.GameInst.BattleRoot.GetActiveBattleName(), SoundIDs.ToArray());
                _played = true;
            }
        }
    }
}
