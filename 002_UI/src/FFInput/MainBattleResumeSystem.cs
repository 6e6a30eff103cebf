/*
 * Clears the paused flag of the main battle manager when a resume input arrives. It acts once per
 * batch of collected inputs, whatever their number.
 */
using System.Collections.Generic;
using Entitas;

namespace FFInput {
    /// <summary>
    /// Resumes the paused main battle.
    /// </summary>
    public class MainBattleResumeSystem : ReactiveSystem<InputEntity> {
        public MainBattleResumeSystem(Contexts contexts) : base(contexts.input) {
        }

        protected override ICollector<InputEntity> GetTrigger(IContext<InputEntity> context) {
            return context.CreateCollector(InputMatcher.FFInputMainBattleResume);
        }

        protected override bool Filter(InputEntity entity) {
            return entity.isFFInputMainBattleResume;
        }

        protected override void Execute(List<InputEntity> entities) {
            var battleManagerContext = Contexts.BattleManager(GameConsts.BattleNameConst.MainBattleName);
            // Only a paused manager is touched; resuming a running battle changes nothing.
            if (battleManagerContext.isBtlMgrPaused) {
                battleManagerContext.isBtlMgrPaused = false;
            }
        }
    }
}
