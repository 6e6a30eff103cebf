/*
 * Waits in a coroutine until the user team's global join cooldown in the main battle has fallen to
 * a fifth of its maximum or less. It then advances to the last of its next sections.
 */
namespace FF.Tutorial.TutorialSections.Tut013
{ 
    using UI.UnitCard;
    using TutorialSectionComponent;
    using System.Linq;
    using System;
    using System.Collections;

    public class BurnCooltimeSection : TutorialSection
    {  
        public override void Proceed()
        {
            StartCoroutine(PorceedAsync());
        }

        public IEnumerator PorceedAsync()
        {
            var btlCtx = _toolkit.GetBattleContext("MainBattle");

            var firstEid = btlCtx.LogicService.GetOutFieldUnitsEntity(GameEnums.TeamType.User).battleDeckOutFieldUnits.WorldEids.Where(item => item >= 0).FirstOrDefault();
            var be = btlCtx.GetEntityWithBattleDeckUnit(firstEid);

            // Polls each frame on the ratio of remaining to maximum cooldown: 3 of 10 (0.3) keeps
            // waiting, while 2 of 10 (0.2) moves on.
            while((float)btlCtx.battleDeckUserTimerGlobalJoinCooltime.Value / (float)btlCtx.battleDeckUserMaxGlobalJoinCooltime.Value  > 0.2f)
            {
                yield return null;
            }

            TriggerProceedNextTutorialSectionEvent(this, System.EventArgs.Empty);
        }

        protected override TutorialSection GetNextTutorialSection()
        {
            return NextTutorialSections.LastOrDefault();
        }
    }
}
