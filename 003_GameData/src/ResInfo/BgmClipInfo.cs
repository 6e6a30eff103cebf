/*
 * Asset created from the editor's asset menu that holds an audio clip with a begin time and an end
 * time.
 */
using UnityEngine;
using GameEnums;

namespace ResInfo
{
    [CreateAssetMenu(menuName = "ProjectFF/BgmClipInfo SO")]
    public class BgmClipInfo : ScriptableObject
    {
        public AudioClip AudioClip;
        public float beginTime;
        public float endTime;
    }
}
