/*
 * Shows the hero growth level in LevelText. Start writes the current level, and the listener
 * registered from Awake until OnDestroy rewrites it on every change.
 */
using UnityEngine;
using UnityEngine.UI;

namespace UI
{
    public class UserIcon : MonoBehaviour, IWorldHeroGrowthAnyUILevelListener
    {
        public Text LevelText;

        public void OnWorldHeroGrowthAnyUILevel(WorldEntity entity, int value)
        {
            // D2 pads the number to two digits, so level 7 becomes "07" before the LEVEL text
            // template is filled.
            LevelText.text = Contexts.Meta.TextService.Get("LEVEL", value.ToString("D2"));
        }

        void Awake()
        {
            Contexts.World.worldListenerUIEntity.AddWorldHeroGrowthAnyUILevelListener(this);
        }

        void Start()
        {
            LevelText.text = Contexts.Meta.TextService.Get("LEVEL", Contexts.World.worldHeroGrowthLevel.Value.ToString("D2"));
        }

        void OnDestroy()
        {
            Contexts.World.worldListenerUIEntity.RemoveWorldHeroGrowthAnyUILevelListener(this, true);
        }
    }
}
