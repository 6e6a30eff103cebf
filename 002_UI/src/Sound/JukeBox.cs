/*
 * Plays a SoundTrack's clips one after another on two AudioSources that swap roles, so the
 * outgoing clip can keep sounding on PreviousAudioSource while the new one starts on AudioSource.
 * Track order comes from two index lists: playList holds indices still to play and playedList
 * those already taken, and GetNextTrackIndex moves one from the first to the second. Update
 * watches for the current clip ending and advances, building a fresh order when loop is on. A
 * power flag (TurnOn/TurnOff) and the Play/Pause state both gate playback. The public Play returns
 * the replaced track with its position stored on it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Sound
{
    public class JukeBox : MonoBehaviour
    {
        /// <summary>
        /// Awake subscribes an empty handler to each event, so they are never null and SetVolume
        /// can invoke its event without a null check.
        /// </summary>
        public event EventHandler SetStateEvent;
        public event EventHandler SetTrackIndexEvent;
        public event EventHandler SetVolumeEvent;
        
        public enum StateType
        {
            Play,
            Pause
        }

        public AudioSource AudioSource;
        public AudioSource PreviousAudioSource;

        public StateType State
        {
            get
            {
                return state;
            }
            
            // Setting State or TrackIndex fires its event even when the value does not change.
            protected set
            {
                state = value;
                SetStateEvent?.Invoke(this, EventArgs.Empty);
            }
        }

        public int TrackIndex
        {
            get
            {
                return trackIndex;
            }

            protected set
            {
                trackIndex = value;
                SetTrackIndexEvent?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Returns an empty string when no track is loaded or the index is outside
        /// 0..Sounds.Count-1.
        /// </summary>
        public string GetClipName(int trackIndex)
        {
            if (soundTrack == null)
            {
                return string.Empty;
            }

            if (soundTrack.Sounds.Count <= trackIndex || trackIndex < 0)
            {
                return string.Empty;
            }

            return soundTrack.Sounds[trackIndex].name;
        }

        private SoundTrack soundTrack;
        private StateType state;
        private float volume;
        private bool loop;
        private bool shuffle;
        private bool isPowerOn;

        private int trackIndex;

        private float previousAudioSourceLastTransitionVolume;
        private float audioSourceLastTransitionVolume;

        private float remainTime;
        private float transitionTime;
        private float remainTransitionTime;

        /// <summary>
        /// Pending track indices in play order; playedList holds the ones already started, newest
        /// last.
        /// </summary>
        private LinkedList<int> playList;
        private LinkedList<int> playedList;

        private void Awake()
        {
            SetStateEvent += (sender, args) => { };
            SetTrackIndexEvent += (sender, args) => { };
            SetVolumeEvent += (sender, args) => { };

            // Shuffle and loop start on, so a new track's order is randomized unless
            // SetShuffle(false) is called.
            State = StateType.Play;
            volume = 1f;
            loop = true;
            shuffle = true;
            TrackIndex = 0;
            remainTime = 0f;
            transitionTime = 0f;
            remainTransitionTime = 0f;
            playList = new LinkedList<int>();
            playedList = new LinkedList<int>();
            isPowerOn = true;
            DontDestroyOnLoad(this.gameObject);
        }

        #region Unity Messages

        private void Update()
        {
            if(isPowerOn == false)
            {
                return;
            }

            if (State == StateType.Pause)
            {
                return;
            }

            // A clip that stopped while powered on and not paused ends the current entry. The
            // sources swap, and the next pending index plays, or a fresh order is built when the
            // list is empty and loop is on; with loop off playback stops there.
            if (soundTrack != null && AudioSource != null && AudioSource.isPlaying == false)
            {
                Swap(ref AudioSource, ref PreviousAudioSource);
                AudioSource.volume = volume;

                if (playList.Count > 0)
                {
                    Play(soundTrack, GetNextTrackIndex());
                }
                else if (loop)
                {
                    RefreshPlayList();
                    Play(soundTrack, GetNextTrackIndex());
                }
            }
        }

        #endregion Unity Messages

        #region Public

        public SoundTrack GetSoundTrack()
        {
            return soundTrack;
        }

        /// <summary>
        /// Also sets the live source so the change is heard at once; later clips take the stored
        /// value in the private Play.
        /// </summary>
        public void SetVolume(float volume)
        {
            AudioSource.volume = this.volume = volume;
            SetVolumeEvent(this, EventArgs.Empty);
        }

        public float GetVolume()
        {
            return volume;
        }

        public void SetLoop(bool loop)
        {
            this.loop = loop;
        }

        /// <summary>
        /// Reorders only the indices still pending. The unshuffled order is ascending, e.g. pending
        /// 3,0,2 becomes 0,2,3.
        /// </summary>
        public void SetShuffle(bool shuffle)
        {
            this.shuffle = shuffle;
            if (this.shuffle)
            {
                var rnd = new System.Random();
                SetPlayList(playList.OrderBy(item => rnd.Next()));
            }
            else
            {
                SetPlayList(playList.OrderBy(item => item));
            }
        }

        public bool IsShuffle()
        {
            return shuffle;
        }

        /// <summary>
        /// TurnOff pauses before clearing the power flag because Pause and Resume do nothing while
        /// powered off; TurnOn sets the flag first for the same reason.
        /// </summary>
        public void TurnOn()
        {
            isPowerOn = true;
            this.Resume();
        }

        public void TurnOff()
        {
            this.Pause();
            isPowerOn = false;
        }

        /// <summary>
        /// Throws for a null or empty track. The sources swap so the old clip is left on
        /// PreviousAudioSource, the old track gets TrackIndex and AudioSource.time stored on it,
        /// and both lists are rebuilt. With retainFirstTrack the new track's saved index is moved
        /// to the front and playback resumes at its saved Time. Otherwise index and time reset to
        /// 0, so with shuffle on the first clip is random. The replaced track, or null if there was
        /// none, is returned.
        /// </summary>
        public SoundTrack Play(SoundTrack soundTrack, float transitionTime, bool retainFirstTrack)
        {
            if (soundTrack == null)
            {
                throw new Exception("Null sound track");
            }

            if (soundTrack.Sounds == null || soundTrack.Sounds.Count == 0)
            {
                throw new Exception("Empty sound track. Nothing to play.");
            }

            Resume();

            Swap(ref AudioSource, ref PreviousAudioSource);
            var soundTrackOld = ReplaceSoundTrack(soundTrack);
            playList.Clear();
            playedList.Clear();

            if (retainFirstTrack)
            {
                RefreshPlayList();
                playList.Remove(soundTrack.TrackIndex);
                playList.AddFirst(soundTrack.TrackIndex);
            }
            else
            {
                soundTrack.TrackIndex = 0;
                soundTrack.Time = 0;
                RefreshPlayList();
            }
            
            // A transition time of 0 makes the private Play stop the previous source at once.
            this.remainTransitionTime = this.transitionTime = transitionTime;
            this.previousAudioSourceLastTransitionVolume = PreviousAudioSource.volume;
            this.audioSourceLastTransitionVolume = AudioSource.volume;

            Play(this.soundTrack, GetNextTrackIndex(), soundTrack.Time);
            return soundTrackOld;
        }

        public void Pause()
        {
            if(isPowerOn == false)
            {
                return;
            }
            
            if(State == StateType.Pause)
            {
                return;
            }
          
            State = StateType.Pause;
            
            AudioSource.Pause();

            if (remainTransitionTime > 0f)
            {
                PreviousAudioSource.Pause();
            }
        }

        public void Resume()
        {
            if (isPowerOn == false)
            {
                return;
            }
            
            if(State == StateType.Play)
            {
                return;
            }

            State = StateType.Play;

            AudioSource.UnPause();

            if (remainTransitionTime > 0f)
            {
                PreviousAudioSource.UnPause();
            }
        }

        /// <summary>
        /// Because playList.Count is never negative, Next returns whenever nothing has been played
        /// yet. When the pending list is empty the two lists swap, so already played indices come
        /// round again.
        /// </summary>
        public void Next()
        {
			if (isPowerOn == false)
            {
                return; 
            }

			if (playedList.Count == 0 && playList.Count >= 0)
            {
                return; 
            }

			if(State == StateType.Pause)
            {
                return; 
            }

			if (playList.Count == 0)
            {
                Swap(ref playList, ref playedList); 
            }

			var trackIndex = playList.First.Value;
			playList.RemoveFirst();
			playedList.AddLast(trackIndex);

			Play(soundTrack, trackIndex);
        }

        /// <summary>
        /// Moves the newest played index back to the front of playList and plays the one before it.
        /// For example, played 0,1,2 with pending 3 becomes played 0,1 and pending 2,3, and index 1
        /// plays. A single played entry with nothing pending is replayed.
        /// </summary>
        public void Prev()
        {
            if(isPowerOn == false)
            {
                return;
            }

            if(playedList.Count == 0 && playList.Count >= 0)
            {
                return;
            }
			
			if(State == StateType.Pause)
            {
                return;
            }

            if (playedList.Count == 1 && playList.Count == 0)
            {
                Play(soundTrack, playedList.Last.Value);
                return;
            }

            if (playedList.Count == 1)
            {
                Swap(ref playList, ref playedList);
            }

            playList.AddFirst(playedList.Last.Value);
            playedList.RemoveLast();

            var trackIndex = playedList.Last.Value;
            Play(soundTrack, trackIndex);
        }

        #endregion Public

        #region Protected

        #region Play list

        private void SetPlayList(IOrderedEnumerable<int> orderedPlayList)
        {
            playList = new LinkedList<int>();
            foreach (var item in orderedPlayList)
            {
                playList.AddLast(item);
            }
        }

        /// <summary>
        /// Requires a non-empty playList; the callers shown refill or check it before calling.
        /// </summary>
        private int GetNextTrackIndex()
        {
            var trackIndex = playList.First.Value;

            playList.RemoveFirst();
            playedList.AddLast(trackIndex);

            return trackIndex;
        }

        /// <summary>
        /// Builds the order as a rotation starting at soundTrack.TrackIndex, then shuffles it when
        /// shuffle is on. For example, four clips with index 2 give 2,3,0,1. Both lists are
        /// replaced, so played history is cleared.
        /// </summary>
        private void RefreshPlayList()
        {
            playedList = new LinkedList<int>();
            playList = new LinkedList<int>();

            var trackIndex = soundTrack.TrackIndex;
            for (var i = 0; i < soundTrack.Sounds.Count; i++)
            {
                playList.AddLast(trackIndex);
                ++trackIndex;
                if(trackIndex == soundTrack.Sounds.Count)
                {
                    trackIndex = 0;
                }
            }

            #region Shuffle Check
            if (this.shuffle)
            {
                var rnd = new System.Random();
                SetPlayList(playList.OrderBy(item => rnd.Next()));
            }
            #endregion
        }

        #endregion Play list

        #region Private

        /// <summary>
        /// Stores TrackIndex and AudioSource.time on the outgoing track so it can later be resumed
        /// with retainFirstTrack, then returns it.
        /// </summary>
        private SoundTrack ReplaceSoundTrack(SoundTrack soundTrack)
        {
            SoundTrack soundTrackOld = null;

            if (this.soundTrack != null)
            {
                this.soundTrack.TrackIndex = TrackIndex;
                this.soundTrack.Time = AudioSource.time;
                soundTrackOld = this.soundTrack;
            }

            this.soundTrack = soundTrack;
            return soundTrackOld;
        }

        #region Utils

        private void Swap<T>(ref T lhs, ref T rhs)
        {
            var temp = lhs;
            lhs = rhs;
            rhs = temp;
        }

        #endregion Utils
        
        /// <summary>
        /// Setting TrackIndex fires SetTrackIndexEvent. While powered off the clip is loaded and
        /// positioned but not started. remainTime is what is left of the clip from the start
        /// position.
        /// </summary>
        private void Play(SoundTrack soundTrack, int trackIndex, float time = 0f)
        {
            TrackIndex = trackIndex;

            AudioSource.clip = soundTrack.Sounds[TrackIndex];
            AudioSource.time = time;
            AudioSource.volume = this.volume;

            if (isPowerOn)
            {
                AudioSource.Play();
            }

            this.remainTime = AudioSource.clip.length - AudioSource.time;

            // With no transition, or while powered off, the previous source is stopped at once
            // instead of being left to finish.
            if (isPowerOn == false || 0f == this.transitionTime)
            {
                PreviousAudioSource.Stop();
            }
        }
        #endregion Private
        #endregion Protected
    }
}
