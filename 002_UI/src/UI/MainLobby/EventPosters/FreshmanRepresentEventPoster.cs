/*
 * Poster that opens the freshman represent event window when clicked and runs its UpdateState hook
 * at Start and then once per frame.
 */
using FF;
using UnityEngine;

namespace UI.MainLobby.EventPosters
{
    public class FreshmanRepresentEventPoster : EventPoster
    {
        public void Start()
        {
            UpdateState();
        }

        private void UpdateState()
        {
        }
        
        public override void OpenAboutEventWindow()
        {
            UIOpener.OpenFreshmanRepresentEventWindow();
        }

        private void Update()
        {
            UpdateState();
        }
    }
}
