// Stand-in for the SoundManagerPro plugin (SoundManager): keeps the sound-effect clips by name and
// group, the playlists and the music and effect volumes, and logs each music and effect played.
// There is no audio output: an effect played is an AudioSource of the Unity stand-in that holds the
// clip and its settings until it is stopped, or, when it does not loop, until the clip's length has
// passed in game time.
using System.Collections.Generic;
using UnityEngine;

public static class SoundManager
{
    public enum PlayMethod
    {
        ContinuousPlayThrough,
        ShufflePlayThrough,
    }

    private static float _volumeSFX = 1f;
    private static float _volumeMusic = 1f;
    private static float _crossDuration;
    private static readonly Dictionary<string, SFXGroup> _groups = new Dictionary<string, SFXGroup>();
    private static readonly Dictionary<string, AudioClip> _clips = new Dictionary<string, AudioClip>();
    private static readonly Dictionary<string, string> _groupOfClip = new Dictionary<string, string>();
    private static readonly Dictionary<string, SoundConnection> _connections = new Dictionary<string, SoundConnection>();
    private static readonly List<PlayingSFX> _playingSFX = new List<PlayingSFX>();

    private class PlayingSFX
    {
        public string cappedID;
        public AudioSource source;
        public float endTime;
    }

    public static float GetVolumeSFX() => _volumeSFX;
    public static void SetVolumeSFX(float volume) => _volumeSFX = Mathf.Clamp01(volume);
    public static void SetVolumeMusic(float volume) => _volumeMusic = Mathf.Clamp01(volume);
    public static void SetCrossDuration(float duration) => _crossDuration = duration;

    public static bool GroupNameIsValid(string groupName) => _groups.ContainsKey(groupName);

    public static SFXGroup CreateSFXGroup(string groupName, int capAmount)
    {
        var group = new SFXGroup(groupName, capAmount);
        _groups[groupName] = group;
        return group;
    }

    /// <summary>Keeps the clip under its name, in the named group.</summary>
    public static void SaveSFX(AudioClip clip, string groupName)
    {
        _clips[clip.name] = clip;
        if (_groups.TryGetValue(groupName, out var group))
        {
            group.clips.RemoveAll(item => item.name == clip.name);
            group.clips.Add(clip);
            _groupOfClip[clip.name] = groupName;
        }
    }

    /// <summary>The group's clips, or null for a group that does not exist.</summary>
    public static AudioClip[] LoadAllFromGroup(string groupName)
    {
        return _groups.TryGetValue(groupName, out var group) ? group.clips.ToArray() : null;
    }

    public static void DeleteSFX(string[] clipNames)
    {
        foreach (string clipName in clipNames)
        {
            _clips.Remove(clipName);
            if (_groupOfClip.TryGetValue(clipName, out var groupName))
            {
                _groups[groupName].clips.RemoveAll(item => item.name == clipName);
                _groupOfClip.Remove(clipName);
            }
        }
    }

    public static bool ClipNameIsValid(string clipName) => _clips.ContainsKey(clipName);

    public static AudioClip Load(string clipName)
    {
        return _clips.TryGetValue(clipName, out var clip) ? clip : null;
    }

    public static SoundConnection CreateSoundConnection(string level, PlayMethod method, params AudioClip[] clips)
    {
        return new SoundConnection(level, method, clips);
    }

    public static void AddSoundConnection(SoundConnection connection)
    {
        _connections[connection.level] = connection;
    }

    public static void PlayConnection(string level)
    {
        if (!_connections.TryGetValue(level, out var connection))
        {
            Debug.LogWarning("SoundManager: no sound connection " + level);
            return;
        }
        var names = connection.soundsToPlay.ConvertAll(clip => clip.name);
        Debug.Log($"SoundManager: music {level} ({connection.playMethod}, volume {_volumeMusic}, cross {_crossDuration}s): {string.Join(", ", names)}");
    }

    public static void Play(AudioClip clip, bool loop)
    {
        Debug.Log($"SoundManager: music {clip.name} (loop {loop}, volume {_volumeMusic}, cross {_crossDuration}s)");
    }

    /// <summary>
    /// Plays the named clip as an effect. When the clip's group caps how many effects of one
    /// cappedID play at once, the oldest of them is stopped to make room. Null for an unknown clip.
    /// </summary>
    public static AudioSource PlayCappedSFX(string clipName, string cappedID, float volume, float pitch, bool loop)
    {
        AudioClip clip = Load(clipName);
        if (clip == null)
        {
            Debug.LogWarning("SoundManager: no clip " + clipName);
            return null;
        }

        ReleaseFinished();
        if (_groupOfClip.TryGetValue(clipName, out var groupName) && _groups[groupName].specificCapAmount > 0)
        {
            var same = _playingSFX.FindAll(item => item.cappedID == cappedID);
            for (int i = 0; i <= same.Count - _groups[groupName].specificCapAmount; i++)
                StopSFXObject(same[i].source);
        }

        var source = new GameObject("SFX " + clipName).AddComponent<AudioSource>();
        source.clip = clip;
        source.volume = volume;
        source.pitch = pitch;
        source.loop = loop;
        source.Play();
        _playingSFX.Add(new PlayingSFX { cappedID = cappedID, source = source, endTime = loop ? float.MaxValue : Time.time + clip.length });
        Debug.Log($"SoundManager: effect {clipName} (volume {volume}, pitch {pitch}, loop {loop})");
        return source;
    }

    public static void StopSFXGroup(string groupName)
    {
        if (!_groups.TryGetValue(groupName, out var group))
            return;
        foreach (var item in _playingSFX.ToArray())
            if (group.clips.Contains(item.source.clip))
                StopSFXObject(item.source);
    }

    public static void StopSFXClip(string clipName)
    {
        foreach (var item in _playingSFX.ToArray())
            if (item.source.clip != null && item.source.clip.name == clipName)
                StopSFXObject(item.source);
    }

    public static void StopSFXObject(AudioSource source)
    {
        if (_playingSFX.RemoveAll(item => ReferenceEquals(item.source, source)) == 0)
            return;
        if (source)
        {
            source.Stop();
            Object.Destroy(source.gameObject);
        }
    }

    // Forgets the effects that ended (their clip's length has passed) or whose object was
    // destroyed, and destroys the objects of the ended ones.
    private static void ReleaseFinished()
    {
        foreach (var item in _playingSFX.ToArray())
            if (!item.source || Time.time >= item.endTime)
                StopSFXObject(item.source);
    }
}
