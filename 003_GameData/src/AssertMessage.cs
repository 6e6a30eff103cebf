/// <summary>
/// Fixed assertion texts, one for each failure kind: an object lookup, a missing component, bad
/// parameters, call order and a null instance.
/// </summary>
public static class AssertMessage
{
	public const string FOUND_FAIL_GAMEOBJECT = "Find Fail GameObject";
	public const string HAS_NO_COMPONENT = "Has No Component";
	public const string INVALID_PARAMS = "Invalid Params";
	public const string FUNCTION_CALL_ORDER_ERROR = "FUNCTION_CALL_ORDER_ERROR";
	public const string INSTANCE_NULL = "Instance is Null";
       
}
