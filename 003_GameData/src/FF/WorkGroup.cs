/*
 * Serializable pair linking a WorkType value to a UnityEngine UI Image.
 */
using System;
using FF.Types;
using FENVOLIA.Backend;
using UnityEngine;
using UnityEngine.UI;

namespace FF
{
    [Serializable]
    public class WorkGroup
    {
        public WorkType type;
        public Image imgWork;
    }
}
