using FENVOLIA.Backend;
using FF;
using FF.Res;

namespace UI.Market
{
    public partial class LocalClearPassRow
    {
        /// <summary>
        /// Claims this chapter's reward. On success the changes are applied, the claim point moves
        /// to the next chapter (its assessment waits again from zero), the book's start value is
        /// updated and the rewards are shown.
        /// </summary>
        private void ReceiveReward()
        {
            var achiCompE = Contexts.World.GetAchieveCompleteEntity(StoryBookID);
            var nextAchiIdx = ChapterIndex + 1;
            var storyBookE = Contexts.World.GetStoryBookEntity(StoryBookID);

            UIOpener.OpenLoadingUI("storybook/finishStoryAsmt");
            Contexts.Start.Server.CallSeqNoAPI("storybook/finishStoryAsmt", new FF.Param.StoryFinishAsmt { asmtID = StoryBookID }, l3FuncRes =>
            {
                UIOpener.CloseLoadingUI("storybook/finishStoryAsmt");

                var result = FuncHelper.FuncResFromL3Res<StoryFinishAsmt>(l3FuncRes);
                if (!result.IsOK)
                {
                    return;
                }

                Contexts.World.ApplyChanges(result);
                achiCompE.ReplaceWorldAchieveLastRewardNo(nextAchiIdx);
                achiCompE.ReplaceWorldAchieveAsmtState(GameEnums.AsmtState.Waiting, 0, 0);
                storyBookE.ReplaceWorldStoryBookStartVal(result.startVal);
                UIOpener.OpenCommonValuPopupUI(result.addValuResults);
            }, strJsError =>
            {
                UIOpener.CloseLoadingUI("storybook/finishStoryAsmt");
            });
        }
    }
}
