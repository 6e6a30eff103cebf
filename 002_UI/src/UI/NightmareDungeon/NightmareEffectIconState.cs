/*
 * Icon states Normal, playing unlock animation and Locked, numbered 0 to 2.
 */
namespace UI.NightmareDungeon 
{
    public enum NightmareEffectIconState
	{
        Normal,
        PlayingUnlockAnimation,
        Locked,
	}
}
