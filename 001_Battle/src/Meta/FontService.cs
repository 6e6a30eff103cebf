/*
 * Loads one Font for each FontTypes value through IUnityAssetService, stores it in a dictionary
 * keyed by type, and then raises OnLoadFinished. Number fonts are shared across languages, while
 * the rest get the language code appended to their file name. Get only works after Load and before
 * Unload.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Meta
{
    public class FontService
    {
        private IUnityAssetService _assetService;

        public enum FontTypes
        {
            main,
            number,
            number2,
            number3,
            title,
            body,
        }

        public delegate void OnLoadFinishedHandler();
        public event OnLoadFinishedHandler OnLoadFinished;
        private Dictionary<FontTypes, Font> _fonts = new Dictionary<FontTypes, Font>();

        public FontService(IUnityAssetService assetService)
        {
            _assetService = assetService;
        }

        /// <summary>
        /// For each type it tries the .ttf file first and the .otf file second; a load that is
        /// repeated overwrites the earlier entries.
        /// </summary>
        public void Load(string langCode)
        {
            var fontTypes = Enum.GetValues(typeof(FontTypes));
            foreach (FontTypes fontType in fontTypes)
            {
                var fontFileName = GetFontFileName(fontType, langCode);
                var font = _assetService.LoadAsset<Font>("root", "Fonts/" + fontFileName, ".ttf");

                if (font == null || font == null)
                {
                    font = _assetService.LoadAsset<Font>("root", "Fonts/" + fontFileName, ".otf");
                }

                // If neither file loads, the null result is still stored, and Get returns null for
                // that type.
                _fonts[fontType] = font;
            }

            OnLoadFinished?.Invoke();
        }

        /// <summary>
        /// For example, number2 gives "number2", and title with "en" gives "title.en".
        /// </summary>
        private String GetFontFileName(FontTypes fontType, string langCode)
        {
            
            if (fontType == FontTypes.number || fontType== FontTypes.number2 || fontType == FontTypes.number3)
            {
                return fontType.ToString();
            }
            else
            {

                return fontType + "." + langCode;
            }        
        }

        public void Unload()
        {
            _fonts.Clear();
        }

        public Font Get(FontTypes fontType)
        {
            // Uses the indexer, so this throws KeyNotFoundException before Load or after Unload.
            return _fonts[fontType];
        }


        
    }
}
