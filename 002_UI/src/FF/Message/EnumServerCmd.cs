namespace FF.Message
{
    /// <summary>
    /// Server commands by message number, as the api command strings that server responses are
    /// posted under.
    /// </summary>
    public static class EnumServerCmd
    {
        public const string M0211_SHOPBUYPRD_V2 = "shop/buyPrdV2";
        public const string M0214_SHOPVP = "shop/buyVaryPrice";
    }
}
