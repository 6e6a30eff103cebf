/*
 * Shows an averaged frame rate and several memory readings in UI Text fields, refreshing them
 * every UpdateInterval seconds of unscaled time. Start removes the whole object unless
 * Build.IsTestBuild is set. Every Update adds one rate sample to running totals; when the
 * countdown runs out, the samples are averaged, the totals reset, and process and Profiler memory
 * figures are read and shown in whole megabytes.
 */
using UnityEngine;
using UnityEngine.Profiling;
using UnityEngine.UI;
using System.Diagnostics;
using System;

namespace Assets.Scripts {
    public class ProfilerView : MonoBehaviour {

        public Text TotalMemoryUsed;
        public Text TotalAllocatedMemory;
        public Text TotalReservedMemory;
        public Text UnusedReservedMemory;
        public Text MonoUsedSize;
        public Text MonoHeapSize;
        public Text AllocatedMemoryForGraphicsDriver;

        public Text Fps;

        float totalFPS;
        int totalFrames;

        public float UpdateInterval = 0.5f;
        private float timeUntilUpdate;

        public void Start() {
            if (!Build.IsTestBuild) {
                Destroy(gameObject);
            }
        }

        private void Update() {
            timeUntilUpdate -= Time.unscaledDeltaTime;
            // Each sample is timeScale divided by the real frame time: frames of 1/60 s at
            // timeScale 0.5 give 30, and at timeScale 0 every sample is 0.
            totalFPS += Time.timeScale / Time.unscaledDeltaTime;
            totalFrames++;
            // timeUntilUpdate starts at 0, so the first Update refreshes at once, from a
            // single-frame average.
            if (timeUntilUpdate <= 0) {
                float fps = totalFPS / totalFrames;
                // The average is rounded up, so 59.2 shows as 60.
                Fps.text = Mathf.Ceil(fps).ToString();
                timeUntilUpdate = UpdateInterval;
                totalFPS = 0;
                totalFrames = 0;

                Process currentProcess = Process.GetCurrentProcess();
                currentProcess.Refresh(); //update to get latest values
                // Integer division truncates to whole MiB, so 3,500,000 bytes shows as 3MB.
                TotalMemoryUsed.text = String.Format("{0}MB", currentProcess.WorkingSet64 / 1048576);

                TotalAllocatedMemory.text = String.Format("{0}MB", Profiler.GetTotalAllocatedMemoryLong() / 1048576); //memory allocated
                TotalReservedMemory.text = String.Format("{0}MB", Profiler.GetTotalReservedMemoryLong() / 1048576); //memory reserved
                UnusedReservedMemory.text = String.Format("{0}MB", Profiler.GetTotalUnusedReservedMemoryLong() / 1048576); //memory reserved but not used

                MonoUsedSize.text = String.Format("{0}MB", Profiler.GetMonoUsedSizeLong() / 1048576); //used mono memory avaliable only when DEVELOPMENT_BUILD or UNITY_EDITOR
                MonoHeapSize.text = String.Format("{0}MB", Profiler.GetMonoHeapSizeLong() / 1048576); //all allocated memory avaliable only when DEVELOPMENT_BUILD or UNITY_EDITOR
                AllocatedMemoryForGraphicsDriver.text = String.Format("{0}MB", Profiler.GetAllocatedMemoryForGraphicsDriver() / 1048576); //memory allocated for GPU driver
            }
        }
    }
}
