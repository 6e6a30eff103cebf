using System;
using System.Collections.Generic;
using FENVOLIA.Helper;
using UnityEngine;

namespace GameData
{
    /// <summary>
    /// 다국어 텍스트 번역 사전
    /// id : 문장
    /// </summary>
    [Serializable]
    public class TextData
    {
        /// <summary>
        /// Translation entries looked up by id.
        /// </summary>
        public List<JsonObject.Text> Text;
    }
}
