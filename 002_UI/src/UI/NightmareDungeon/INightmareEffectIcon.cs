/*
 * Icon that takes a NightmareEffectIconState to set its display.
 */
namespace UI.NightmareDungeon
{
    public interface INightmareEffectIcon
    {
        void SetState(NightmareEffectIconState state);
    }
}
