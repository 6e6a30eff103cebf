namespace FF.Tutorial.TutorialPlayers
{
    /// <summary>
    /// Shared gating for tutorials on the main screen. A tutorial here is ready only with auto
    /// battle off, no UI in the way, no network request pending and the main tab selected.
    /// Subclasses add their own conditions on top of base.IsReady().
    /// </summary>
    public abstract class M3TutorialPlayer : M1TutorialPlayer
    {
        public M3TutorialPlayer(string tutorialID, string tutorialChapterPath) : base(tutorialID, tutorialChapterPath)
        {
        }

        public override bool IsReady()
        {
            if (_toolkit.GetBattleSceneUI().GetProgressMapManager.IsAutoGoToNext)
            {
                return false; // 오토 전투중이면 튜토 재생 안함
            }

            if (!_toolkit.GetBattleSceneUI().NotInterruptedByUI())
            {
                return false; // UI가 방해하면 튜토 재생 안함
            }

            if (!_toolkit.GetBattleSceneUI().NotPendingNetwork())
            {
                return false; // 네트워크 통신중이면 튜토 재생 안함
            }

            if (!_toolkit.GetMainTabToggleBar().IsMainToggleSelected())
            {
                return false; // 메뉴 토글바 메인이 아니면 튜토 재생 안함
            }

            return true;
        }
    }
}
