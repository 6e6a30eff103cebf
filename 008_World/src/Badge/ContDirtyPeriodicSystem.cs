/*
 * Counts down a one-second timer with the frame delta from Contexts and re-arms it when it runs
 * out. It marks no badge keys itself.
 */
namespace World.Badge
{
    public class ContDirtyPeriodicSystem : DirtySystemExecuteBase
    {
        private const float DIRTY_PERIOD = 1f;

        private float _delayLeft;

        public ContDirtyPeriodicSystem()
        {
            _delayLeft = 0;
        }

        public override void Execute()
        {
            if (_delayLeft > 0)
            {
                _delayLeft -= Contexts.DeltaTime;
            }

            if (_delayLeft <= 0)
            {
                // Adding rather than assigning keeps any overshoot. With 0.2 left and a 0.3 delta,
                // the timer reaches -0.1 and becomes 0.9.
                _delayLeft += 1;
            }
        }
    }
}
