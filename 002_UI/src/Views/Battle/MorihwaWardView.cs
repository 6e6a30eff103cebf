/*
 * Ward view that rescales its Spine animation speed so a fixed 100-frame placement plays across
 * the ward's duration.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using Entitas;
using Spine.Unity;

namespace Views.Battle
{
    public class MorihwaWardView : WardView, IBattleUnitMORIHWAEventWardPlacedListener
    {
        private SkeletonAnimation _skeletonAnimation;

        private const int PLACED_FRAME = 100;

        private void Start()
        {
            _skeletonAnimation = GetComponent<SkeletonAnimation>();
        }

        public override void SetEntity(IEntity entity)
        {
            base.SetEntity(entity);
            // Runs after base.SetEntity so the linked entity is available.
            _entityLinkerComp.GetEntity().AddBattleUnitMORIHWAEventWardPlacedListener(this);
        }

        public void OnBattleUnitMORIHWAEventWardPlaced(BattleEntity entity, ObscuredFloat wardDuration)
        {
            // 100 frames at 30 per second last about 3.33 seconds; a 5-second ward gives a time
            // scale of about 0.667.
            _skeletonAnimation.timeScale = PLACED_FRAME / 30f / wardDuration;
        }

        public override void Reset()
        {
            base.Reset();
            // Restores normal speed after the base unlinks, so a relinked ward starts at 1.
            _skeletonAnimation.timeScale = 1f;
        }
    }
}
