/*
 * Enables a button and its label only when the world reports unlockID as unlocked, and greys the
 * label otherwise. The state is rechecked on start, on every enable, and on each hero growth UI
 * level event, for which the listener is registered only while the object is enabled.
 */
using FF.Res;
using UnityEngine;
using UnityEngine.UI;

namespace UI.Unit
{
    public class DetailInfoBottomIcon : MonoBehaviour, IWorldHeroGrowthAnyUILevelListener
    {
        public string unlockID;
        public Button button;
        public Text text;
        
        private Color _oriTextColor;
        /// <summary>
        /// OnEnable runs before Start the first time, when the original colour has not been
        /// captured yet. This flag delays that first refresh until Start.
        /// </summary>
        private bool _started;

        private void Start()
        {
            // The colour is captured before UpdateIcon can grey the label, so unlocking later
            // restores it.
            _oriTextColor = text.color;
            _started = true;
            UpdateIcon();
        }

        private void OnEnable()
        {
            Contexts.World.worldListenerUIEntity.AddWorldHeroGrowthAnyUILevelListener(this);
            if (_started)
            {
                UpdateIcon();
            }
        }

        private void OnDisable()
        {
            Contexts.World.worldListenerUIEntity.RemoveWorldHeroGrowthAnyUILevelListener(this);   
        }

        private void UpdateIcon()
        {
            var isUnlocked = Contexts.World.IsUnlocked(unlockID);
            button.interactable = isUnlocked;
            text.color = isUnlocked ? _oriTextColor : Color.gray;
        }

        public void OnWorldHeroGrowthAnyUILevel(WorldEntity entity, int value)
        {
            UpdateIcon();
        }
    }
}
