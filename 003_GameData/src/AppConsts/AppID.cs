/*
 * Application identifiers for each store and build track, plus the live store page addresses, kept
 * as compile-time string constants.
 */
namespace AppConsts
{
    public static class AppID
    {
            public const string AppleDevtest    = "com.example.mh.ios.devtest";
            public const string AppleDevrel     = "com.example.mh.ios.devrel";
            /// <summary>
            /// AppleLive, GoogleLive and BuildLive hold the same string, so a comparison against
            /// any one of them also matches the other two.
            /// </summary>
            public const string AppleLive       = "com.example.mh";
            public const string GoogleDevtest   = "com.example.mh.goog.devtest";
            public const string GoogleDevrel    = "com.example.mh.goog.devrel"; 
            public const string GoogleLive      = "com.example.mh";
            public const string BuildLive       = "com.example.mh";
    }

    /// <summary>
    /// Being const, these values are compiled into every caller, so a change only takes effect once
    /// the callers are rebuilt.
    /// </summary>
    public static class StoreURL
    {
            public const string GoogleLive   = "https://play.google.com/store/apps/details?id=com.example.mh";
            public const string AppleLive    = "http://itunes.apple.com/app/idAPPLE_APP_ID?mt=8";
    }
}
