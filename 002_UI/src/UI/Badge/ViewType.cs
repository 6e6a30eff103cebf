/*
 * Badge view kinds Alert, Number and New, plus NULL_VAL as the last value (3).
 */
namespace UI.Badge
{
	public enum ViewType
	{
		Alert,
		Number,
		New,
        NULL_VAL,
	}
}
