/*
 * Asset holding string-keyed objects and string lists. Deriving from Odin's
 * SerializedScriptableObject lets these dictionaries be serialized, which plain Unity
 * serialization does not do.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Sirenix.OdinInspector;

namespace Sound.SO
{
	[CreateAssetMenu(menuName = "ProjectFF/SoundDataSO/UnitSoundSO")]
	public class UnitSoundSO : SerializedScriptableObject 
	{
        public void FillPath()
        {
        }

        public Dictionary<string, UnityEngine.Object> files = new Dictionary<string, UnityEngine.Object> {  };
        public Dictionary<string, List<string>> values = new Dictionary<string, List<string>> {  };
	}
}
