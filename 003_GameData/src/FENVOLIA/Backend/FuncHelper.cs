using UnityEngine;

namespace FENVOLIA.Backend
{
    /// <summary>
    /// Static class that provides some helper methods for handling funcRes.
    /// </summary>
    public static class FuncHelper
    {
        /// <summary>
        /// Parses the whole command response again to read funcRes as type T_FUNCRES; a funcRes
        /// missing from the JSON gives default(T_FUNCRES).
        /// </summary>
        public static T_FUNCRES FuncResFromL3Res<T_FUNCRES>(this L3FuncRes l3FuncRes)
        {
            return JsonUtility.FromJson<CmdApiRes<T_FUNCRES>>(l3FuncRes.strJsCmdRes).funcRes;
        }
    }
}
