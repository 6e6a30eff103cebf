/*
 * Holds an asset bundle name, a path and a minimum count as plain data.
 */
namespace Utilities
{
    public class UsingPrefab
    {
        public string AssetBundleName;
        public string Path;
        public int MinCount;
    }
}
