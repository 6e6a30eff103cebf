/*
 * Holds client settings: a LocalConfig built from JSON files in streaming assets, the current
 * language, and the BGM and SFX toggles kept in PlayerPrefs. Load must run first, because
 * LocalConfig stays null until then and IsTestModeOn would throw. Each setter updates the field
 * and saves PlayerPrefs at once, so the values survive restarts.
 */
using System.Collections.Generic;
using GameEnums;
using UnityEngine;

namespace Meta
{
    public class LocalConfigService
    {
        private SystemLanguage _language = SystemLanguage.Unknown;

        private const SystemLanguage DEFAULT_LANGUAGE = SystemLanguage.English;

        /// <summary>
        /// The selectable list is a smaller subset of the available list.
        /// </summary>
        public static readonly List<SystemLanguage> LANGUAGES_AVAILABLE = new()
        {
            SystemLanguage.English,
            SystemLanguage.Korean,
            SystemLanguage.Japanese,
            SystemLanguage.Chinese,
            SystemLanguage.ChineseSimplified,
            SystemLanguage.ChineseTraditional,
            SystemLanguage.German,
            SystemLanguage.French,
            SystemLanguage.Thai
        };

        public static readonly List<SystemLanguage> LANGUAGES_SELECTABLE = new()
        {
            SystemLanguage.English,
            SystemLanguage.Korean,
            SystemLanguage.ChineseSimplified,
            SystemLanguage.Thai
        };

        private bool _bgmOn;
        private bool _sfxOn;
        private LocalConfig _localConfig;
        public bool BgmOn => _bgmOn;

        public bool SfxOn => _sfxOn;

        public LocalConfig LocalConfig => _localConfig;

        public void Load()
        {
            _localConfig = new();

            // 기본값(default.json) ← {BuildType}.json 으로 overwrite.
            LoadLocalConfigOverwrite("default", _localConfig);
            // Overwrite order matters: fields present in the build-type file replace those from
            // default.json, fields it omits keep their default values, and a missing file is
            // skipped.
            LoadLocalConfigOverwrite(Build.BuildType, _localConfig);
            
            Debug.Log("LocalConfig ------");
            Debug.Log(JsonUtility.ToJson(_localConfig, true));

            // Load sets simplified Chinese and saves it under the "language" key each time it
            // runs; nothing in this class reads that key back.
            SetLanguage(SystemLanguage.ChineseSimplified, true);
            _bgmOn = true;
            _sfxOn = true;

            // A stored 1 means on and any other stored int means off; with no key the true default
            // stays.
            _bgmOn = PlayerPrefs.HasKey("ff.bgm.on") ? PlayerPrefs.GetInt("ff.bgm.on") == 1 : _bgmOn;
            _sfxOn = PlayerPrefs.HasKey("ff.sfx.on") ? PlayerPrefs.GetInt("ff.sfx.on") == 1 : _sfxOn;
        }

        private static void LoadLocalConfigOverwrite(string fileName, LocalConfig localCfg)
        {
            // For example, fileName "default" reads config/default.json.
            var path = $"config/{fileName}.json";
            if (BetterStreamingAssets.FileExists(path))
            {
                JsonUtility.FromJsonOverwrite(BetterStreamingAssets.ReadAllText(path), localCfg);
            }
        }

        public SystemLanguage GetLanguage()
        {
            return _language;
        }

        public void SetLanguage(SystemLanguage language, bool savePrefs)
        {
            _language = language;
            if (savePrefs)
            {
                PlayerPrefs.SetInt("language", (int)_language);
                PlayerPrefs.Save();
            }
        }

        public string GetLanguageCode()
        {
            return LangCodeConvert.LanguageToLangCode(_language);
        }

        /// <summary>
        /// Only Korean and Thai have their own font code, so every other language, Chinese
        /// included, loads the "en" font files.
        /// </summary>
        public string GetFontLangCode()
        {
            if (_language == SystemLanguage.Korean)
            {
                return "ko";
            }
            else if (_language == SystemLanguage.Thai)
            {
                return "th";
            }

            return "en";
        }

        public bool IsLanguageKorean()
        {
            return _language == SystemLanguage.Korean;
        }

        public void SetBgmOn(bool on)
        {
            _bgmOn = on;
            PlayerPrefs.SetInt("ff.bgm.on", on ? 1 : 0);
            PlayerPrefs.Save();
        }

        public void SetSfxOn(bool on)
        {
            _sfxOn = on;
            PlayerPrefs.SetInt("ff.sfx.on", on ? 1 : 0);
            PlayerPrefs.Save();
        }


        /// <summary>
        /// Deletes every PlayerPrefs key, not just the ones this class writes; the in-memory fields
        /// keep their values until they are set again.
        /// </summary>
        public void ResetAll()
        {
            PlayerPrefs.DeleteAll();
            PlayerPrefs.Save();
        }


        /// <summary>
        /// 테스트 시나리오 종류와 관련없는, 기본적인 테스트용 동작이다
        /// </summary>
        public bool IsTestModeOn(string modeType)
        {
            // Both the on switch and a matching modeType string are required; an empty or
            // different mode gives false.
            return LocalConfig.testMode.isOn && this.LocalConfig.testMode.modeType == modeType;
        }
    }
}
