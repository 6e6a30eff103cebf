/*
 * Abstract serializable base for detailed game-log records. It offers protected getters for
 * per-device and per-build values: country, device model, advertising ids, language, OS and
 * version, store, app version, server id and elapsed time. It also has an empty virtual
 * FillStaticValues hook for subclasses. Every getter is recomputed on each read, so each value
 * reflects the moment it is read.
 */
using UnityEngine;

using FFDevice = ZalsaVo.FENVOLIA.Device;
using FF.Types.Valu;

namespace FF.GameLog.LogData
{
    /// <summary>
    /// 상세 게임로그 데이터
    /// </summary>
    [System.Serializable]
    public abstract class BaseData
    {
        /// <summary>
        /// c.v_lang, os, osv 같은 디바이스, 사용자의 환경구국 이용자/단말별 정적인 데이터 입력
        /// </summary>
        virtual public void FillStaticValues()
        {

        }

        #region -- 게임로그 공통 필드
        protected string V_country { get { return "KR"; } }
        protected string V_dm { get { return FFDevice.DeviceInfo.DeviceModel; } }
        protected string V_emulator { get { return ""; } }
        protected string V_gps_adid { get { return FFDevice.DeviceInfo.GoogleADID; } }
        protected string V_idfa { get { return FFDevice.DeviceInfo.AppleIDFA; } }
        protected string V_idfv { get { return FFDevice.DeviceInfo.AppleIDFV; } }
        protected string V_lang { get { return FFDevice.LanguageHelper.Get2LetterISOCodeFromSystemLanguage(); } }
        protected string V_os_modulation { get { return ""; } }
        protected string V_os { get { return Build.PlayerPlatform.ToUpper(); } }
        protected string V_osv { get { return FFDevice.DeviceInfo.OSVersion; } }
        protected string V_sk { get { return Build.InAppPlatformForGameLog; } }
        protected string V_v { get { return Build.VersionNumberOnly; } }
        protected string V_server_id { get { return "MH_GL"; } }
        /// <summary>
        /// Unscaled time since startup in milliseconds, truncated toward zero: 12.3456 s gives
        /// 12345.
        /// </summary>
        protected int V_loading_time { get { return (int)(Time.realtimeSinceStartup * 1000); } }
        #endregion
    }
}
