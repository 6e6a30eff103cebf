/*
 * Keeps a dictionary from text ID to string, filled from GameData.TextData and then announced
 * through OnLoadFinished. Lookups go through TextUtil.ResolveText, which calls back into HasText
 * and GetText. The params overload fills in format arguments.
 */
using System;
using System.Collections.Generic;
using FENVOLIA.Helper;

namespace Meta
{
    public class TextService : ITextSupplier
    {
        public delegate void OnLoadFinishedHandler();

        public event OnLoadFinishedHandler OnLoadFinished;

        private Dictionary<string, string> _texts;

        public TextService()
        {
            _texts = new();
        }

        public void SetupText(GameData.TextData data)
        {
            foreach (var text in data.Text)
            {
                // When the data repeats a key, the later entry wins, and keys already in the
                // dictionary are kept or overwritten.
                _texts[text.key] = text.value;
            }

            OnLoadFinished?.Invoke();
        }

        public void Unload()
        {
            _texts.Clear();
        }


        public bool Has(string textID)
        {
            return _texts.ContainsKey(textID);
        }

        public string Get(string textID)
        {
            return TextUtil.ResolveText(this, textID);
        }

        public void Add(string textID, string text)
        {
            _texts[textID] = text;
        }

        /// <summary>
        /// A null or empty ID is returned as it is; otherwise the ID is trimmed. If string.Format
        /// throws FormatException, the resolved string comes back unformatted.
        /// </summary>
        public string Get(string textID, params object[] values)
        {
            if (string.IsNullOrEmpty(textID))
            {
                return textID;
            }
            
            textID = textID.Trim();
            
            var str = Get(textID);

            try
            {
                str = string.Format(str, values);
            }
            catch (FormatException)
            {
            }
            
            return str;
        }

        public bool HasText(string id)
        {
            return _texts.ContainsKey(id);
        }

        public string GetText(string id)
        {
            // Uses the indexer, so an unknown id throws KeyNotFoundException; call HasText first.
            return _texts[id];
        }
    }
}
