using FF;
using UnityEngine;

namespace UI
{
    /// <summary> 공통 UIBattlePauseHelper 구현입니다.
    /// Unpause는 SequenceEventHandler에 한번만 Add하고 해당 이벤트에서 호출해주면 됩니다.
    /// </summary>
    public static class UIBattlePauseHelper
    {
        /// <summary>
        /// Stores one rate only; a second Pause before Unpause overwrites it with 0.
        /// </summary>
        static private float _prevGameSpeed;

        static public void Pause()
        {
            _prevGameSpeed = Contexts.Meta.TimeService.GetTimeRate();
            // A time rate of 0 freezes the game while unscaled UI animations keep running.
            Contexts.Meta.TimeService.SetTimeRate(0f);
        }

        static public void Unpause()
        {
            Contexts.Meta.TimeService.SetTimeRate(_prevGameSpeed);
        }
    }
}
