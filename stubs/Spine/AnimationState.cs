// Stand-in for the Spine runtime (Spine.AnimationState, TrackEntry): animation tracks that advance with the time
// they are given (the Spine.Unity components hand on the host's frames). An entry lasts its animation's duration
// (from the skeleton data, or DefaultDuration for an animation the data does not hold); Complete fires when it
// passes (each loop for a looping entry), End when an entry is replaced or cleared, Start when one begins.
using System.Collections.Generic;

namespace Spine
{
    public delegate void TrackEntryDelegate(TrackEntry trackEntry);

    public class TrackEntry
    {
        internal int completions;

        internal TrackEntry(int trackIndex, Animation animation, bool loop, float delay)
        {
            TrackIndex = trackIndex;
            Animation = animation;
            Loop = loop;
            Delay = delay;
            AnimationEnd = animation.Duration;
        }

        public int TrackIndex { get; }
        public Animation Animation { get; }
        public bool Loop { get; set; }
        /// <summary>Seconds the entry waits, counted on the entry before it, when queued.</summary>
        public float Delay { get; set; }
        /// <summary>Seconds this entry has played (loops included).</summary>
        public float TrackTime { get; set; }
        public float TimeScale { get; set; } = 1f;
        public float AnimationEnd { get; set; }
        /// <summary>The entry queued to play after this one.</summary>
        public TrackEntry Next { get; internal set; }

        public event TrackEntryDelegate Start;
        public event TrackEntryDelegate End;
        public event TrackEntryDelegate Complete;

        internal void OnStart() => Start?.Invoke(this);
        internal void OnEnd() => End?.Invoke(this);
        internal void OnComplete() => Complete?.Invoke(this);
    }

    public class AnimationState
    {
        /// <summary>Seconds an animation lasts when the skeleton data does not know it.</summary>
        public const float DefaultDuration = 1f;

        readonly SkeletonData data;
        readonly List<TrackEntry> tracks = new List<TrackEntry>();

        public AnimationState(SkeletonData data) { this.data = data ?? new SkeletonData(); }

        public float TimeScale { get; set; } = 1f;

        public event TrackEntryDelegate Start;
        public event TrackEntryDelegate End;
        public event TrackEntryDelegate Complete;

        Animation Find(string animationName)
            => data.FindAnimation(animationName) ?? new Animation(animationName, DefaultDuration);

        /// <summary>Plays an animation now on a track, replacing what it plays and what was queued there.</summary>
        public TrackEntry SetAnimation(int trackIndex, string animationName, bool loop)
        {
            if (string.IsNullOrEmpty(animationName)) { ClearTrack(trackIndex); return null; }
            var entry = new TrackEntry(trackIndex, Find(animationName), loop, 0f);
            Replace(trackIndex, entry);
            return entry;
        }

        /// <summary>Queues an animation after the last one on the track (delay &lt;= 0: when that one's duration ends).</summary>
        public TrackEntry AddAnimation(int trackIndex, string animationName, bool loop, float delay)
        {
            var last = GetCurrent(trackIndex);
            if (last == null) return SetAnimation(trackIndex, animationName, loop);
            while (last.Next != null) last = last.Next;
            var entry = new TrackEntry(trackIndex, Find(animationName), loop, delay <= 0f ? last.AnimationEnd + delay : delay);
            last.Next = entry;
            return entry;
        }

        public TrackEntry GetCurrent(int trackIndex) => trackIndex >= 0 && trackIndex < tracks.Count ? tracks[trackIndex] : null;

        public void ClearTracks()
        {
            for (int i = 0; i < tracks.Count; i++) ClearTrack(i);
        }

        public void ClearTrack(int trackIndex)
        {
            var current = GetCurrent(trackIndex);
            if (current == null) return;
            tracks[trackIndex] = null;
            current.Next = null;
            Fire(current, Kind.End);
        }

        void Replace(int trackIndex, TrackEntry entry)
        {
            while (tracks.Count <= trackIndex) tracks.Add(null);
            var old = tracks[trackIndex];
            tracks[trackIndex] = entry;
            if (old != null)
            {
                old.Next = null;
                Fire(old, Kind.End);
            }
            if (tracks[trackIndex] == entry) Fire(entry, Kind.Start);
        }

        /// <summary>Advances every track by delta seconds.</summary>
        public void Update(float delta)
        {
            delta *= TimeScale;
            for (int i = 0; i < tracks.Count; i++)
            {
                var e = tracks[i];
                if (e == null) continue;
                e.TrackTime += delta * e.TimeScale;

                int done = e.AnimationEnd <= 0f ? 1
                    : e.Loop ? (int)(e.TrackTime / e.AnimationEnd)
                    : e.TrackTime >= e.AnimationEnd ? 1 : 0;
                while (e.completions < done && tracks[i] == e)
                {
                    e.completions++;
                    Fire(e, Kind.Complete);
                }

                var next = e.Next;
                if (tracks[i] == e && next != null && e.TrackTime >= next.Delay)
                {
                    float over = e.TrackTime - next.Delay;
                    Replace(i, next);
                    next.TrackTime = over;
                }
            }
        }

        enum Kind { Start, End, Complete }

        /// <summary>The entry's listeners first, then the state's.</summary>
        void Fire(TrackEntry entry, Kind kind)
        {
            switch (kind)
            {
                case Kind.Start: entry.OnStart(); Start?.Invoke(entry); break;
                case Kind.End: entry.OnEnd(); End?.Invoke(entry); break;
                default: entry.OnComplete(); Complete?.Invoke(entry); break;
            }
        }
    }
}
