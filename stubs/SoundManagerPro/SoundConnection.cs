// Stand-in for the SoundManagerPro plugin (SoundConnection): a named playlist of music clips and
// the order in which they are played.
using System.Collections.Generic;
using UnityEngine;

public class SoundConnection
{
    public string level;
    public SoundManager.PlayMethod playMethod;
    public List<AudioClip> soundsToPlay;

    public SoundConnection(string level, SoundManager.PlayMethod playMethod, AudioClip[] soundsToPlay)
    {
        this.level = level;
        this.playMethod = playMethod;
        this.soundsToPlay = new List<AudioClip>(soundsToPlay);
    }
}
