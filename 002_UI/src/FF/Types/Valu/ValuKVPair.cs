namespace FF.Types.Valu
{
    // One named value of a request's parameters.
    public class ValuKVPair
    {
        public string Key;
        public ValuAtom VA;
    }

    // A single plain value (string, bool, number) as it is written into the request JSON.
    public class ValuAtom
    {
        public object Value;

        public static ValuAtom CreateUnwrapped(object value)
        {
            return new ValuAtom { Value = value };
        }
    }
}
