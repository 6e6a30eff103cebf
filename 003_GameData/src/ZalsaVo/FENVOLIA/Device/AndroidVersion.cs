using UnityEngine;

namespace ZalsaVo.FENVOLIA.Device
{
    /// <summary>
    /// The device's android.os.Build.VERSION fields, read through JNI.
    /// </summary>
    public static class AndroidVersion
    {
        public static string RELEASE
        {
            get
            {
                using AndroidJavaClass versionClass = new AndroidJavaClass("android.os.Build$VERSION");
                return versionClass.GetStatic<string>("RELEASE");
            }
        }
    }
}
