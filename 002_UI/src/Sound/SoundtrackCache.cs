/*
 * Hands out SoundTrack objects and takes them back into a pool. Get reuses a pooled track with the
 * same ID and removes it from the pool, or else builds a one-clip track from asset bundles. Return
 * resets a track and pools it again.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using FF;
using Sound;
using Sound.SO;

namespace Sound
{
    public class SoundtrackCache
    {
        Dictionary<string, AudioClip> allClips;
        Dictionary<string, SoundDataSO> allSOs;

        List<SoundTrack> _soundtracks;

        public SoundtrackCache()
        {
            allClips = new Dictionary<string, AudioClip>();
            allSOs = new Dictionary<string, SoundDataSO>();
            _soundtracks = new List<SoundTrack>();
        }

        public SoundTrack Get(string assetBundleName, string trackId)
        {
            string strTrackIDKey = trackId;

            // IDs without a '/' are placed in the DEFAULT folder, e.g. "LOBBY" becomes
            // "DEFAULT/LOBBY"; the pool is still searched by the unprefixed ID.
            if(strTrackIDKey.LastIndexOf('/') == -1)
            {
                strTrackIDKey = "DEFAULT/"+strTrackIDKey;
            }

            int index = _soundtracks.FindIndex(item => item.ID == trackId);

            if(index < 0)
            {
                AudioClip clip = GetSoundClip(assetBundleName, strTrackIDKey);

                // Falls back to the built-in sound bundle; null comes back when neither bundle has
                // the clip.
                if(clip == null)
                {
                    clip = GetSoundClip("builtin_sound", strTrackIDKey);
                }

                if(clip == null) return null;            

                SoundTrack track = new SoundTrack
                {
                    ID = trackId,
                    TrackIndex = 0,
                    Time = 0f,
                    Sounds = new List<AudioClip>()
                };

                track.Sounds.Add(clip);

                if(track.Sounds.Count == 0) return null;

                return track;
            }
            
            var ret = _soundtracks[index];
            _soundtracks.RemoveAt(index);

            return ret;
        }

        AudioClip GetSoundClip(string abname, string clipPath)
        {
            // When a SoundDataSO is found for the path, its path replaces the requested one; the
            // clip is then loaded as an .ogg asset.
            var so = Contexts.Meta.AssetService.GetStaticSO<SoundDataSO>(abname, clipPath);

            if(so != null)
            {
                clipPath = so.path;
            }

            return Contexts.sharedInstance.meta.metaAssetService.instance.LoadAsset<AudioClip>(abname, clipPath, ".ogg");
        }

        public void Return(SoundTrack track)
        {
            // Reset so a reused track starts from its first clip at time 0.
            track.TrackIndex = 0;
            track.Time = 0f;

            _soundtracks.Add(track);
        }

        public void SetClip(string path, AudioClip clip)
        {
            if(allClips == null)
                return;

            // The first registration for a path wins; duplicates are logged and ignored.
            if(allClips.ContainsKey(path)) 
            {
                Debug.Log("## duplicate bgm clip : "+path);
                return;
            }

            allClips.Add(path, clip);
        }

        public void SetSO(string path, SoundDataSO so)
        {
            if(allSOs == null)
                return;

            if(allSOs.ContainsKey(path)) 
            {
                Debug.Log("## duplicate so : "+path);
                return;
            }

            allSOs.Add(path, so);
        }
    }
}
