using System;

namespace UI
{
    /// <summary>
    /// Left is 0 and Right is 1. Serialized fields store these numbers.
    /// </summary>
    [Serializable]
    public enum SwipeDirection
    {
        /// <summary>
        /// 좌로 넘김 (손가락이 해당 방향으로 이동)
        /// </summary>
        Left,
        /// <summary>
        /// 우로 넘김 (손가락이 해당 방향으로 이동)
        /// </summary>
        Right,
    }
}
