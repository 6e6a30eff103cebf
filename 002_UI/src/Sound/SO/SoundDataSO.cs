/*
 * Asset entry for one sound: clip, group, volume, pitch, and a path that SoundtrackCache uses in
 * place of the requested clip path.
 */
using UnityEngine;

namespace Sound.SO
{
	[CreateAssetMenu(menuName = "ProjectFF/SoundDataSO/SoundDataSO")]
    public class SoundDataSO : ScriptableObject
    {
        public SOUNDDATA_GROUPID groupID;
        public AudioClip clip;
        public string path;
        public float volume;
        public float pitch;

        public void FillPath()
        {
        }
    }
}
