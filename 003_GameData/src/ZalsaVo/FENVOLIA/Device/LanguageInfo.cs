/*
 * Reads the device's default Java locale through Android JNI calls. Each property read creates the
 * Java wrappers afresh and disposes them before returning. Only the language or country part of
 * the locale is returned.
 */
using UnityEngine;

namespace ZalsaVo.FENVOLIA.Device
{
    public class LanguageInfo
    {
        public static string AndroidLanguageCode
        {
            get
            {
                using AndroidJavaClass androidJavaClass = new AndroidJavaClass("java.util.Locale");
                using AndroidJavaObject androidJavaObject = androidJavaClass.CallStatic<AndroidJavaObject>("getDefault");
                return androidJavaObject.Call<string>("getLanguage");
            }
        }
        public static string AndroidCountryCode
        {
            get
            {
                using AndroidJavaClass androidJavaClass = new AndroidJavaClass("java.util.Locale");
                using AndroidJavaObject androidJavaObject = androidJavaClass.CallStatic<AndroidJavaObject>("getDefault");
                // Java's getCountry returns an empty string when the default locale has no country
                // part.
                return androidJavaObject.Call<string>("getCountry");
            }
        }
    }
}
