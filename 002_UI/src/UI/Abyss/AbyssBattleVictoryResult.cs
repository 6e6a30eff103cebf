/*
 * Victory popup for an abyss battle. On wake it finds the cleared abyss in the game data and shows
 * the next button only below that abyss's last level. When the popup finishes, it runs the base
 * handling and then forwards the player's next-or-not choice to abyss clear listeners.
 */
using System.Linq;
using FF;
using FF.Events;
using FF.Res;
using GameData.JsonObject;
using UnityEngine;

namespace UI.Abyss
{
    public sealed class AbyssBattleVictoryResult : BattleVictoryResultBase
    {
        protected override void Awake()
        {
            base.Awake();

            int clearedAbyssNumber = Contexts.World.worldInfiDgnAbyss.Number;
            int clearedAbyssLevel = Contexts.World.worldInfiDgnAbyss.Level;

            RoomAbyss gdAbyss = Contexts.Meta.GD.GetList<RoomAbyss>().
                Where(item => item.abyssNo == clearedAbyssNumber).FirstOrDefault();

            // For example, with levelCount 20, clearing level 20 hides the next button, while
            // level 19 shows it.
            bool isLastLevel = clearedAbyssLevel >= gdAbyss.levelCount;
            if (isLastLevel)
            {
                nextButton.SetActive(false);
            }
            else
            {
                nextButton.SetActive(true);
            }
            
            _battleName = "AbyssBattle";
        }

        protected override void FinishVictoryResult(bool gotoNext)
        {
            base.FinishVictoryResult(gotoNext);
            
            GameInst.EventManager.TriggerEvent<IAbyssBattleClearEventHandler>(
                (handler, data) => handler.OnClearBattleWithGotoNext(gotoNext));
        }
    }
}
