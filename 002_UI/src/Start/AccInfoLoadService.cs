/*
 * Keeps one account record in memory and stores it as JSON in PlayerPrefs under a key built from a
 * fixed prefix and the current server mode. Call SetServerMode before any load, save or clear,
 * since the key depends on it. LoadAccInfo reads the stored record or starts an empty one. If the
 * SDK is initialised and logged in, it then replaces Guid with the SDK user id. The setters change
 * the cached record and write it back at once, but do nothing while no record is cached.
 */
using System;
using UnityEngine;
using Start.Data;
using FF.Res;

namespace Start
{
    public class AccInfoLoadService : IAccInfoLoadService
    {
        const string ACCINFO_KEY_PREFIX = "ff13.accinfo";

        string _serverMode;
        /// <summary>
        /// For example, server mode "dev" gives "ff13.accinfo.dev"; a null mode concatenates as
        /// empty and gives "ff13.accinfo.".
        /// </summary>
        string AccInfoKey { get { return ACCINFO_KEY_PREFIX + "." + _serverMode; } }

		AccInfo _accInfo;

        public void SetServerMode(string serverMode)
        {
            _serverMode = serverMode;
        }

        bool IAccInfoLoadService.HasAccInfoSaved()
        {
            return PlayerPrefs.HasKey(AccInfoKey);
        }

        void IAccInfoLoadService.LoadAccInfo()
        {
            if (PlayerPrefs.HasKey(AccInfoKey))
            {
                string saveJson = PlayerPrefs.GetString(AccInfoKey);
                _accInfo = JsonUtility.FromJson<AccInfo>(saveJson);
            }
            else
            {
                _accInfo = new AccInfo();
            }

            // login
            if (JalsaViaSDKBase.IsInitSuccessNJSDK && JalsaViaSDKBase.Instance.IsLoginNJSDK)
            {
                // The SDK uid overrides the saved Guid only in memory; it is written to
                // PlayerPrefs on the next save.
                _accInfo.Guid = JalsaViaSDKBase.Instance.SDKUid;
            }
        }


        public AccInfo GetAccInfo()
        {
            return _accInfo;
        }

        public AccInfo GetAccInfo2()
        {
            return _accInfo;
        }

        public void SaveAccInfo2()
        {
            SaveAccInfo();
        }

		public void SetAccInfoAndSave(AccountCreate.AccountCreated account)
		{
			if (_accInfo == null)
			{
                return;
			}
        
			_accInfo.Guid = account.guid;
			_accInfo.PassKey = account.passKey;
			_accInfo.LastServerID = account.lastServerID;
			_accInfo.CountryCode = account.countryCode;
			SaveAccInfo();
		}

		public void SetLastServerID(string serverID)
		{
			if (_accInfo == null)
			{
                return;
			}

			_accInfo.LastServerID = serverID;
			SaveAccInfo();
		}

		void SaveAccInfo()
		{
			if (_accInfo == null)
			{
				return;
			}
			string saveJson = JsonUtility.ToJson(_accInfo);
			PlayerPrefs.SetString(AccInfoKey, saveJson);
			// Flushes the change to disk at once rather than waiting for application exit.
			PlayerPrefs.Save();
		}

        public void ClearAccInfo()
        {
            PlayerPrefs.DeleteKey(AccInfoKey);
            PlayerPrefs.Save();
            // Leaves a fresh empty record cached so later setters still work and save after
            // clearing.
            _accInfo = new AccInfo();
        }
	}
}
