/*
 * Maps the operating system language that Unity reports to a lowercase two-letter code. Languages
 * outside the switch, and Unknown, fall back to English. All three Chinese variants collapse to
 * one code.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace ZalsaVo.FENVOLIA.Device
{
    public class LanguageHelper
    {
        /// <summary>
        /// Reads Application.systemLanguage once and translates it through a fixed switch. The
        /// codes are written in uppercase and lowercased only on return. There is no region or
        /// script part, so callers cannot tell Simplified from Traditional Chinese.
        /// </summary>
        public static string Get2LetterISOCodeFromSystemLanguage()
        {
            SystemLanguage language = Application.systemLanguage;
            // The default covers every SystemLanguage value without a case below, so the method
            // never returns null or an empty string.
            var lang = "EN";
            switch (language)
            {
                case SystemLanguage.Afrikaans: lang = "AF"; break;
                case SystemLanguage.Arabic: lang = "AR"; break;
                case SystemLanguage.Basque: lang = "EU"; break;
                case SystemLanguage.Belarusian: lang = "BY"; break;
                case SystemLanguage.Bulgarian: lang = "BG"; break;
                case SystemLanguage.Catalan: lang = "CA"; break;
                // Chinese, ChineseSimplified and ChineseTraditional all yield "ZH", so any text
                // chosen by this code must serve every Chinese variant.
                case SystemLanguage.Chinese: lang = "ZH"; break;
                case SystemLanguage.ChineseSimplified: lang = "ZH"; break;
                case SystemLanguage.ChineseTraditional: lang = "ZH"; break;
                case SystemLanguage.Czech: lang = "CS"; break;
                case SystemLanguage.Danish: lang = "DA"; break;
                case SystemLanguage.Dutch: lang = "NL"; break;
                case SystemLanguage.English: lang = "EN"; break;
                case SystemLanguage.Estonian: lang = "ET"; break;
                case SystemLanguage.Faroese: lang = "FO"; break;
                case SystemLanguage.Finnish: lang = "FI"; break;
                case SystemLanguage.French: lang = "FR"; break;
                case SystemLanguage.German: lang = "DE"; break;
                case SystemLanguage.Greek: lang = "EL"; break;
                case SystemLanguage.Hebrew: lang = "IW"; break;
                case SystemLanguage.Hungarian: lang = "HU"; break;
                case SystemLanguage.Icelandic: lang = "IS"; break;
                case SystemLanguage.Indonesian: lang = "ID"; break;
                case SystemLanguage.Italian: lang = "IT"; break;
                case SystemLanguage.Japanese: lang = "JA"; break;
                case SystemLanguage.Korean: lang = "KO"; break;
                case SystemLanguage.Latvian: lang = "LV"; break;
                case SystemLanguage.Lithuanian: lang = "LT"; break;
                case SystemLanguage.Norwegian: lang = "NO"; break;
                case SystemLanguage.Polish: lang = "PL"; break;
                case SystemLanguage.Portuguese: lang = "PT"; break;
                case SystemLanguage.Romanian: lang = "RO"; break;
                case SystemLanguage.Russian: lang = "RU"; break;
                case SystemLanguage.SerboCroatian: lang = "SH"; break;
                case SystemLanguage.Slovak: lang = "SK"; break;
                case SystemLanguage.Slovenian: lang = "SL"; break;
                case SystemLanguage.Spanish: lang = "ES"; break;
                case SystemLanguage.Swedish: lang = "SV"; break;
                case SystemLanguage.Thai: lang = "TH"; break;
                case SystemLanguage.Turkish: lang = "TR"; break;
                case SystemLanguage.Ukrainian: lang = "UK"; break;
                // Unknown is mapped explicitly to the same value as the default, so an
                // unrecognised language and an unlisted one give the same result.
                case SystemLanguage.Unknown: lang = "EN"; break;
                case SystemLanguage.Vietnamese: lang = "VI"; break;
            }
            // Lowercases the mapped code, so Korean becomes "KO" and is returned as "ko", and an
            // unlisted language returns "en".
            return lang.ToLower();
        }
    }
}
