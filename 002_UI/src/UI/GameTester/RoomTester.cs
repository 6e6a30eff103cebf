/*
 * Editor component, active in edit mode, that holds room test settings (room ID, grade, level,
 * random indices), an Apply toggle and a force-no-clear toggle.
 */
using System.Collections.Generic;
using UnityEngine;

namespace UI.GameTester
{
    [ExecuteInEditMode]
    public class RoomTester : MonoBehaviour
    {
        public bool Apply;
        [Header("Field Stage(돌파)")]
        public bool ForceNoClear;
        [Header("Room(던전 카드)")]
        public string RoomID;
        public int Grade;
        public int Level;
        public List<int> RandomIdxs;

        public static bool IsForceNoClear()
        {
            return false;
        }
    }
}
