/*
 * Switches between a normal panel and a locked panel according to whether UnlockID is unlocked.
 * State is rechecked in Start, in OnEnable, and whenever any hero growth level or main dungeon
 * zone changes. The listeners for those changes are registered in OnEnable and removed in
 * OnDisable, so a disabled locker receives no updates.
 */
using UnityEngine;
using UnityEngine.UI;

namespace UI
{
    public class ContentLocker : MonoBehaviour, IWorldHeroGrowthAnyLevelListener, IWorldMainDungeonAnyZoneListener
    {
        public GameObject NormalPanel;
        public GameObject LockedPanel;

        //public 에서만 string formatting 가능. 그래서 public으로 뺌. 인스펙터에서 입력하면 됨.
        public string UnlockID;

        /// <summary>
        /// IsUnlock mirrors the result of the last UpdateState for other code to read.
        /// </summary>
        public bool IsUnlock = false;

        public void OnWorldHeroGrowthAnyLevel(WorldEntity entity, int value)
        {
            UpdateState();
        }

        public void OnWorldMainDungeonAnyZone(WorldEntity entity, int zone)
        {
            UpdateState();
        }


        public void Start()
        {
            UpdateState();
        }

        void OnEnable()
        {
            Contexts.World.worldListenerUIEntity.AddWorldHeroGrowthAnyLevelListener(this);
            Contexts.World.worldListenerUIEntity.AddWorldMainDungeonAnyZoneListener(this);

            UpdateState();
        }

        void OnDisable()
        {
            Contexts.World.worldListenerUIEntity.RemoveWorldHeroGrowthAnyLevelListener(this);
            Contexts.World.worldListenerUIEntity.RemoveWorldMainDungeonAnyZoneListener(this);
        }

        public void UpdateState()
        {
            var isUnlocked = Contexts.World.IsUnlocked(UnlockID);
            IsUnlock = isUnlocked;

            // Either panel may be left unassigned; a null panel is skipped.
            if (NormalPanel != null)
                NormalPanel.SetActive(isUnlocked);

            if (LockedPanel != null)
                LockedPanel.SetActive(!isUnlocked);
        }

        /// <summary>
        /// Two overloads exist so the locked panel can be wired both to an event trigger that
        /// passes BaseEventData and to a plain button; both show the same toast.
        /// </summary>
        public void OnClickLockedPanel(UnityEngine.EventSystems.BaseEventData eventData)
        {
            FF.UIOpener.OpenRequireUnlockToastMessage(UnlockID);
        }

        public void OnClickLockedPanel()
        {
            FF.UIOpener.OpenRequireUnlockToastMessage(UnlockID);
        }
    }
}
