using System.Collections.Generic;
using UnityEngine;

namespace GameData
{

    /// <summary>
    /// Asset holding key/value text bundled with the build, used before a language is chosen.
    /// </summary>
    [CreateAssetMenu(menuName = "ProjectFF/BuiltInText SO")]
    public class BuiltInTextSO : ScriptableObject
    {
        [System.Serializable]
        public class TextKV
        {
            public string key;
            public string value;
        }
        
        /// <summary>
        /// 번들로 들어가는 텍스트.
        /// Language가 설정되기 전까지 사용하는 텍스트. 
        /// 주로 LanguageScreen 쓸 때 필요
        /// </summary>
        public List<TextKV> Text;
    }
}
