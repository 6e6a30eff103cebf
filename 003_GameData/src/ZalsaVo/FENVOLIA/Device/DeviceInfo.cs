using UnityEngine;

namespace ZalsaVo.FENVOLIA.Device
{
    /// <summary>
    /// Static device facts for reporting. ADIDFromUnity and ADIDEnabled are set from outside this
    /// class; nothing here fills them.
    /// </summary>
    public static class DeviceInfo
    {
        /// <summary> Unity에서 수신한 ADID
        /// AndroidQuest에서만 사용함.
        /// </summary>
        public static string ADIDFromUnity = null;
        public static bool ADIDEnabled = false; // false: 동의돼지 않아서 제공할 데이터가 없는 상황. false면 adid를 제공해주지 않음.

        public static RuntimePlatform Platform => Application.platform;
        public static string OSVersion
        {
            get
            {
                // Any exception while reading the Android release string gives "0.0.0", so callers
                // always get a string.
                try { return AndroidVersion.RELEASE; }
                catch (System.Exception) { return "0.0.0"; }
            }
        }
        /// <summary>
        /// Android(Mobile only) / Quest
        /// </summary>
        public static string DeviceModel => SystemInfo.deviceModel;

        /// <summary>
        /// ADID는 구글이 앱 사용자단위에게 설정해준 광고 식별용 번호. 사용자가 바뀌거나 리셋하면 바뀐다.
        /// - Android (Mobile only): ADID
        /// - Quest: ADID(AndroidQuest에서 전용 방식으로 받아옴)
        /// 제공 거부한 사용자는 null 리턴한다.
        /// </summary>
        public static string GoogleADID
        {
            get
            {
                // Both conditions must hold. On any other platform, or while ADIDEnabled is false,
                // the stored ID is withheld even if it is set.
                if (Application.platform == RuntimePlatform.Android && ADIDEnabled)
                {
                    return ADIDFromUnity;
                }
                else
                {
                    return null;
                }
            }
        }
        /// <summary>
        /// Android(Mobile only) / Quest
        /// - IDFA is not avail in Android
        /// 항상 null을 반환한다.
        /// </summary>
        public static string AppleIDFA => null;

        /// <summary>
        /// Android(Mobile only) / Quest
        /// - IDFV is not avail in Android
        /// 항상 null을 반환한다.
        /// </summary>
        public static string AppleIDFV => null;
    }
}
