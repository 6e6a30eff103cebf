/*
 * Serializable build description: a build type string, separate iOS and Android build numbers, and
 * a third-party section whose only setting is a sandbox flag.
 */
namespace Meta
{
    [System.Serializable] 
    public class BuildInfo
    {
        public string buildType;

        public IOS ios;
        public Android android;
        public ThirdPartyInfo thirdParty;

        [System.Serializable]
        public class IOS
        {
            public int buildNo;
        }

        [System.Serializable]
        public class Android
        {
            public int buildNo;
        }

        [System.Serializable]
        public class ThirdPartyInfo
        {
            public AdjustInfo adjust;
            [System.Serializable]
            public class AdjustInfo
            {
                public bool envSandbox;
            }
        }
    }
}
