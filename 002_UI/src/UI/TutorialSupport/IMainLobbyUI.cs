namespace UI.TutorialSupport
{
    /// <summary>
    /// 튜토리얼이 진행되고 있을 경우 MainLobbyUI가 from BattleUI로 전환이 완료된 이후 
    /// 일정 시간 진행 게이지 차는 연출이 보여질 때까지 대기하기 위해 필요한 인터페이스
    /// </summary>
    public interface IMainLobbyUI
    {
        /// <summary>
        /// 진행 게이지가 차는 연출이 연출 중인지 판별하는 함수
        /// </summary>
        bool IsProgressMapPlayingAnimation();
    }
}
