namespace Start.ContOpen {
    /// <summary>
    /// None is 0 so an unset value stays apart from Pre, Active and Post.
    /// </summary>
    public enum TimeState {
        None = 0,
        Pre,
        Active,
        Post,
        OPEN = Active,
        IN_CLEAR = Active,
        RUNNING = Active,
        WAIT_START = None,
        OPENED = Pre,
        POST_CLOSE = Post,
        EXPIRED = None,
        START = Pre,
        FINISH_POSTPROC = Post,
        Open = Active,
        BetweenEndUntilNextSpan = Post,
        TIMEPASS_CONTOPEN_IS_ACTIVE = Active,
        NotOccur = None,
        BeforeStart = Pre,
        Started = Active,
        Expired = None,
        ACTIVE = Active,
        Entered = Active,
    }
}
