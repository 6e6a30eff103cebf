namespace FF.Message
{
    /// <summary>
    /// Server command names under which responses are posted as WorldProxyServerResp (the ApiCmd
    /// that listeners compare with).
    /// </summary>
    public static class EnumServerCmd
    {
        public const string M0211_SHOPBUYPRD_V2 = "shop/buyPrdV2";
        public const string M0214_SHOPVP = "shop/buyVaryPrice";
    }
}
