/*
 * Bit-style log filter: All (7) equals Info|Warning|Error (1|2|4), and None is 0.
 */
namespace IngameDebugConsole
{
	public enum DebugLogFilter
	{
		None = 0,
		Info = 1,
		Warning = 2,
		Error = 4,
		All = 7
	}
}
