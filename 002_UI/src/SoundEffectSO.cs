/*
 * Asset type, created from the ProjectFF/SoundEffectSO asset menu, that holds separate audio clip
 * lists for attack, hit, voice, move, death and two special categories.
 */
using UnityEngine;
using Views.Config;


[CreateAssetMenu(menuName = "ProjectFF/SoundEffectSO")]
public class SoundEffectSO : AssetSOBase
{
    public System.Collections.Generic.List<AudioClip> AttackClips;
    public System.Collections.Generic.List<AudioClip> HitClips;
    public System.Collections.Generic.List<AudioClip> VoiceClips;
    public System.Collections.Generic.List<AudioClip> MoveClips;
    public System.Collections.Generic.List<AudioClip> DeadClips;
    public System.Collections.Generic.List<AudioClip> SpecialClipsA;
    public System.Collections.Generic.List<AudioClip> SpecialClipsB;
}
