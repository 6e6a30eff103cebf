/*
 * Edit-mode tester that plays one section of a background music clip on the attached AudioSource,
 * from the clip info's begin time to its end time. PlayClip seeks to the start and schedules
 * StopClip after the section length, so a begin of 10 and an end of 25 stop after 15 seconds.
 */
using System.Linq;
using UnityEngine;

namespace UI.AudioTester
{
    [ExecuteInEditMode]
    public class BgmClipTester : MonoBehaviour
    {
        public ResInfo.BgmClipInfo BgmClipInfo;
        public bool Stream = true;
        public bool Loop = false;

        private AudioSource _audioSource;

        private void Awake ()
        {
            _audioSource = GetComponent<AudioSource> ();
        }

        /// <summary>
        /// Builds a mono clip of frequency × (stop − start) samples, copied from the sample offset
        /// frequency × start. At 44100 Hz over 2.5 s, that is 110250 samples.
        /// </summary>
        private AudioClip MakeSubclip (AudioClip clip, float start, float stop, bool stream)
        {
            /* Create a new audio clip */
            int frequency = clip.frequency;
            float timeLength = stop - start;
            int samplesLength = (int) (frequency * timeLength);
            AudioClip newClip = AudioClip.Create (clip.name + "-sub", samplesLength, 1, frequency, stream);
            /* Create a temporary buffer for the samples */
            float[] data = new float[samplesLength];
            /* Get the data from the original clip */
            clip.GetData (data, (int) (frequency * start));
            /* Transfer the data to the new clip */
            newClip.SetData (data, 0);
            /* Return the sub clip */
            return newClip;
        }

        public void PlayClip ()
        {
            if (!_audioSource)
                return;
            if (BgmClipInfo == null)
                return;
            // Empty or reversed ranges play nothing.
            if (BgmClipInfo.beginTime >= BgmClipInfo.endTime)
                return;

            _audioSource.clip = BgmClipInfo.AudioClip;
            _audioSource.time = BgmClipInfo.beginTime;
            _audioSource.loop = Loop;
            _audioSource.Play ();
            // The stop is scheduled by elapsed time even when Loop is on.
            Invoke ("StopClip", BgmClipInfo.endTime - BgmClipInfo.beginTime);
        }

        public void StopClip ()
        {
            if (!_audioSource)
                return;

            // Clearing the clip leaves the source empty for the next PlayClip.
            _audioSource.clip = null;
            _audioSource.Stop ();
        }
    }
}
