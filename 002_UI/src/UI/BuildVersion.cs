/*
 * Writes the build's full version string into the Text on this object at start, or empty text when
 * none is set.
 */
using UnityEngine;
using UnityEngine.UI;

namespace UI
{
    [RequireComponent(typeof(Text))]
    [DisallowMultipleComponent]
    public class BuildVersion : MonoBehaviour
    {
        void Start()
        {
            string strBuildVersion = Build.FullVer ?? "";
            GetComponent<Text>().text = strBuildVersion;
        }
    }
}
