namespace UI.MainLobby.Mission
{
    /// <summary>
    /// The four mission tabs, from daily to great achievements.
    /// </summary>
    public enum EMissionTabType
    {
        DAILY_QUEST, // 일일 퀘스트
        WEEKLY_QUEST, // 주간 퀘스트
        ACHIEVEMENT, // 업적
        GREAT_ACHIEVEMENT // 대업적
    }
}
