namespace Sound
{
    public enum EBGMTrackState
    {
        /// <summary>
        /// NONE is -1, so HAS_NO_SOUNDTRACK is 0 and default(EBGMTrackState) equals it, not NONE.
        /// </summary>
        NONE = -1,
        HAS_NO_SOUNDTRACK,  //사운드 트랙이 없을때
        REQUEST_PLAY_NEW_SOUNDTRACK,    //사운드 트랙 새로 플레이 해야할때
        SAME_ID_SOUNDTRACK, //같은 사운드트랙 이라 무시
    }


}
