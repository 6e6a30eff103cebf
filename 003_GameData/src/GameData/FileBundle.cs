/*
 * Serializable bundle of named JSON strings, one FileObj per table file.
 */
using System;
using System.Collections.Generic;

namespace GameData
{
    [Serializable]
    public class FileBundle
    {
        [Serializable]
        public class FileObj
        {
            public string name;
            public string jsonstr;
        }

        public List<FileObj> files;
    }
}
