/*
 * Maps short language codes to Unity SystemLanguage values and back through one ordered list of
 * code and language pairs, which the static constructor fills. It also builds option text keys
 * from a language's name. Both lookups take the first matching pair, so list order decides which
 * value wins when a code or language appears twice. Each lookup falls back to English when nothing
 * matches.
 */
using System.Linq;
using System.Collections.Generic;
using UnityEngine;

namespace GameEnums
{
    public static class LangCodeConvert
    {

        public static string ToTextID(this SystemLanguage language)
        {
            return "OPTION_LANGUAGE_" + language.ToString();
        }

        #region static fileds & props

        /// <summary>
        /// This is an ordered pair list and not a dictionary because "zhs" appears twice. The first
        /// match wins in each direction.
        /// </summary>
        private static readonly List<System.Tuple<string, SystemLanguage>> LangCodeToLangauage;

        #endregion

        #region cstor

        static LangCodeConvert()
        {
            LangCodeToLangauage = new List<System.Tuple<string, SystemLanguage>>();
            LangCodeToLangauage.Add(new System.Tuple<string, SystemLanguage>("ko", SystemLanguage.Korean));
            LangCodeToLangauage.Add(new System.Tuple<string, SystemLanguage>("en", SystemLanguage.English));
            LangCodeToLangauage.Add(new System.Tuple<string, SystemLanguage>("ja", SystemLanguage.Japanese));
            LangCodeToLangauage.Add(new System.Tuple<string, SystemLanguage>("zhs", SystemLanguage.ChineseSimplified));
            // Chinese also maps to "zhs", but LangCodeToSystemLanguage("zhs") returns
            // ChineseSimplified because that pair comes first.
            LangCodeToLangauage.Add(new System.Tuple<string, SystemLanguage>("zhs", SystemLanguage.Chinese));
            LangCodeToLangauage.Add(new System.Tuple<string, SystemLanguage>("zht", SystemLanguage.ChineseTraditional));
            LangCodeToLangauage.Add(new System.Tuple<string, SystemLanguage>("de", SystemLanguage.German));
            LangCodeToLangauage.Add(new System.Tuple<string, SystemLanguage>("fr", SystemLanguage.French));
            LangCodeToLangauage.Add(new System.Tuple<string, SystemLanguage>("th", SystemLanguage.Thai));
        }

        #endregion

        #region public func (API)

        public static SystemLanguage LangCodeToSystemLanguage(string langCode)
        {
            var matchedLanguageTuple = LangCodeToLangauage.FirstOrDefault(e => e.Item1 == langCode);
            // An unknown or null code matches nothing, FirstOrDefault gives null, and the result
            // is English.
            return matchedLanguageTuple == null ? SystemLanguage.English : matchedLanguageTuple.Item2;
        }

        public static string LanguageToLangCode(SystemLanguage language)
        {
            var matchedLanguageTuple = LangCodeToLangauage.FirstOrDefault(e => e.Item2 == language);
            // A language missing from the list yields "en", and both Chinese and ChineseSimplified
            // yield "zhs".
            return matchedLanguageTuple == null ? "en" : matchedLanguageTuple.Item1;
        }

        #endregion

    }
}
