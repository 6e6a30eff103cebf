using System.Collections.Generic;
using FF.Res;
using FF.Types.Valu;

namespace UI.Field
{
    /// <summary>
    /// Result window after a won field battle: the rewards, and the zone that opens next.
    /// </summary>
    public sealed class FieldBattleVictoryResult : BattleVictoryResultBase
    {
        public int NextZone { get; private set; }

        protected override void Awake()
        {
            base.Awake();
            _battleName = "MainBattle";
        }

        public override void SetResult(int nextZone, List<AddValuResult> addValuResults, ValuObj heroExpValuObj)
        {
            NextZone = nextZone;
            SetResult(addValuResults);
        }
    }
}
