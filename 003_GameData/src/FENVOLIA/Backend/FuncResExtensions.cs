namespace FENVOLIA.Backend
{
    /// <summary>
    /// FuncHelper's read of funcRes as an extension of the answer: l3FuncRes.FuncResFromL3Res&lt;T_FUNCRES&gt;().
    /// </summary>
    public static class FuncResExtensions
    {
        public static T_FUNCRES FuncResFromL3Res<T_FUNCRES>(this L3FuncRes l3FuncRes)
        {
            return FuncHelper.FuncResFromL3Res<T_FUNCRES>(l3FuncRes);
        }
    }
}
