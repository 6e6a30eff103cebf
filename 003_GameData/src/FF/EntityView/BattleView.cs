namespace FF.EntityView
{
    public class BattleView
    {
        /// <summary>
        /// Lists the conditions under which an effect on an entity's body is cleared.
        /// </summary>
        public enum BodyEffectClearType
        {
            AfterTime,
            WhenStunFinished,
            EntityDestroyed,
            Manual
        }

    }
}
