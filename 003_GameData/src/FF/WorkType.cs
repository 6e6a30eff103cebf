/*
 * Three work states, 0 to 2; the aliases reuse 0 and 2, and Hot has no alias.
 */
namespace FF {

	public enum WorkType
	{
		Fluent    =    0,
		Hot       =    1,
		Maintain  =    2,
		Recommended = Fluent,
		NotRecommended = Maintain,
		OK = Fluent,
		MA = Maintain,

	}
}
