// Stand-in for the SoundManagerPro plugin (SFXGroup): a named group of sound-effect clips with a
// cap on how many of one effect may play at once (0 or less: no cap of its own).
using System.Collections.Generic;
using UnityEngine;

public class SFXGroup
{
    public string groupName;
    public int specificCapAmount;
    public List<AudioClip> clips = new List<AudioClip>();

    public SFXGroup(string groupName, int specificCapAmount)
    {
        this.groupName = groupName;
        this.specificCapAmount = specificCapAmount;
    }
}
