/*
 * Holds a function error code beside the raw JSON response. The checks compare fec exactly, and
 * HasAccount is true for any code but NO_ACCOUNT, including null.
 */
namespace FENVOLIA.Backend
{
    public class L3FuncRes
    {
        public readonly string fec;
        public readonly string strJsCmdRes;

        public L3FuncRes(string fec, string strJsCmdRes)
        {
            this.fec = fec;
            this.strJsCmdRes = strJsCmdRes;
        }

        public bool IsOK()
        {
            return fec == "OK";
        }

        public bool IsZ_OK()
        {
            return fec == "Z_OK";
        }

        public bool HasAccount()
        {
            return fec != "NO_ACCOUNT";
        }
    }
}
