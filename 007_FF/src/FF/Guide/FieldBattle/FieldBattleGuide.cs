/*
 * Three-step field-battle tutorial that points at the lobby start button, the zone popup's enter
 * button and the victory result's home button. It is ready while IsFieldInAreaWave reports (1, 1)
 * or (1, 2), and finished once IsFieldCleared(1, 2) holds.
 */
using System;
using UI;
using FF.Guide.FieldBattle;
using GameEnums;
using UI.MainLobby;
using UI.ManageParty;
using UI.UnitCard;
using UnityEngine;
using UnityEngine.UI;

namespace FF.Guide.FieldBattle {
    public class FieldBattleGuide : GuidePlayer {

        static readonly Type[] StepTypes = {
            typeof(Step01_ButtonOnStart),
            typeof(Step02_ButtonOnStartInWindow),
            typeof(Step03_ButtonOnFinish),
        };
        
        internal override Type[] GetStepTypes() {
            return StepTypes;
        }
        
        protected override bool IsPlayerReady() => Contexts.World.IsFieldInAreaWave(1, 1) || Contexts.World.IsFieldInAreaWave(1, 2);

        protected override bool IsPlayerFinished() => Contexts.World.IsFieldCleared(1, 2);
    }
}
