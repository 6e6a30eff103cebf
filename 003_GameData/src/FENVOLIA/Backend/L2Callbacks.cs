/*
 * Declares backend callback shapes: a failure receiving an error string, a success receiving an
 * L3FuncRes.
 */
using FENVOLIA.Backend;
using UnityEngine;

namespace FENVOLIA.Backend
{
    public delegate void L2CBFail(string strJsError);
    public delegate void L2CBFunc(L3FuncRes l3FuncRes);
}
