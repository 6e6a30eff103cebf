/*
 * Gives guide steps the UI root object and the battle and lobby UI handles.
 */
using UI.TutorialSupport;
using UnityEngine;

namespace FF.Guide
{
    internal interface IGuideViewContext
    {
        GameObject GetGuideTargetUIRoot();
        
        IBattleUI GetBattleUI();
        IMainLobbyUI GetMainLobbyUI();
    }
}
