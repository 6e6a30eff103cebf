/*
 * Sound data group IDs in declaration order: SFX = 0, UI = 1, INSERT = 2.
 */
namespace Sound.SO
{
	public enum SOUNDDATA_GROUPID
	{
		SFX,
		UI,
		INSERT,
	}
}
