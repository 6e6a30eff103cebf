/*
 * String constants naming the sender types a message can come from.
 */
namespace GameEnums.Message
{
    public static class MsgConst
    {
        public const string FromTypeSystem = "SYSTEM";
        public const string FromTypeSpecial = "SPECIAL";
    }

}
