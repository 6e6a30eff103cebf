/*
 * Claim states for a reward row; None is the unset default.
 */
namespace Assets.Scripts.I.Event
{
	public enum AccumulateEventRowState
	{
		None,
		Obtainable,
		Obtained,
		Unobtainable
	}
}
