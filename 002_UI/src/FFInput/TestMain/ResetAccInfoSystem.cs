/*
 * Resets stored account info on a test input: each flagged input entity is destroyed, then the
 * start context's account info loader clears its data.
 */
using System.Collections.Generic;
using Entitas;
using UnityEngine;
namespace FFInput.TestMain {
    public class ResetAccInfoSystem : ReactiveSystem<InputEntity> {
        public ResetAccInfoSystem(Contexts contexts) : base(contexts.input)
        {
        }

        protected override void Execute(List<InputEntity> entities) {
            foreach (var e in entities) {
                // A batch holding two flagged inputs clears the account info twice.
                e.Destroy();
                Contexts.Start.startAccInfoService.accInfoLoad.ClearAccInfo();
            }
        }

        protected override bool Filter(InputEntity entity) {
            return entity.isFFInputTestMainResetAccInfo;
        }

        protected override ICollector<InputEntity> GetTrigger(IContext<InputEntity> context) {
            return context.CreateCollector(InputMatcher.FFInputTestMainResetAccInfo);
        }
    }
}
