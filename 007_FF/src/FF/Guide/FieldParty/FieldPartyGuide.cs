/*
 * Five-step party tutorial that leads from the lobby start button through the zone popup and the
 * party screen to the victory result's home button. It is ready while the world is in area-wave
 * (1, 2) or (1, 3), and finished once field (1, 3) is cleared.
 */
using System;
using UI;
using FF.Guide.FieldParty;
using GameEnums;
using UI.MainLobby;
using UI.ManageParty;
using UI.UnitCard;
using UnityEngine;
using UnityEngine.UI;

namespace FF.Guide.FieldParty {
    public class FieldPartyGuide : GuidePlayer {

        static readonly Type[] StepTypes = {
            typeof(Step01_ButtonOnStart),
            typeof(Step02_ButtonOnSetPartyInWindow),
            typeof(Step03_YoungCardOnManageParty),
            typeof(Step04_StartButtonOnManageParty),
            typeof(Step99_ButtonOnFinish),
        };
        
        internal override Type[] GetStepTypes() {
            return StepTypes;
        }

        protected override bool IsPlayerReady() => Contexts.World.IsFieldInAreaWave(1, 2) || Contexts.World.IsFieldInAreaWave(1, 3);

        protected override bool IsPlayerFinished() => Contexts.World.IsFieldCleared(1, 3);
    }
}
