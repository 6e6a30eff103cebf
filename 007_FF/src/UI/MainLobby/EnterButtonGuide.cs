/*
 * Shows a pointer during the early main-dungeon zones and destroys itself once play passes area 2,
 * wave 1. It re-evaluates when enabled, when the world reports a main-dungeon zone change, and
 * every frame while the pointer is inactive. Each frame it also hides the pointer while a covering
 * UI, a started M1 tutorial or the progress map's auto-advance is active.
 */
using FF;
using FF.Tutorial;
using UnityEngine;

namespace UI.MainLobby
{
    public class EnterButtonGuide : MonoBehaviour, IWorldMainDungeonAnyZoneListener
    {
        private bool _isInitialized;

        public GameObject Pointer;
        public Animator Animator;

        public ProgressMapManager ProgressMapManager;

        public void Start()
        {
            this._isInitialized = true;

            Contexts.World.worldListenerUIEntity.AddWorldMainDungeonAnyZoneListener(this);

            this.UpdateState();
        }

        public void OnEnable()
        {
            // OnEnable runs before Start on first activation, so this flag keeps UpdateState from
            // running before the listener is registered.
            if (!this._isInitialized)
            {
                return;
            }

            this.UpdateState();
        }

        private void UpdateState()
        {
            var gdZone = Contexts.World.GetCurrGDZone();
            
            // Example: area 2 wave 2, or any wave of area 3, destroys the object; area 2 wave 1
            // keeps it.
            if (gdZone.AreaNo > 2 || (gdZone.AreaNo == 2 && gdZone.Wave > 1))
            {
                Destroy(this.gameObject);
                return;
            }

            var isShow = Contexts.World.IsFieldInAreaWave(1, 7) || Contexts.World.IsFieldInAreaWave(1, 8) ||
                         Contexts.World.IsFieldInAreaWave(1, 9) || Contexts.World.IsFieldInAreaWave(2, 1);

            this.Pointer.SetActive(isShow);

            if (isShow)
            {
                this.Animator.SetTrigger("Touch");
            }
        }

        private void Update()
        {
            if (UIBattle.Instance.IsAnyBaseCoveringUIOpen() ||
                (M1TutorialHost.Instance != null && M1TutorialHost.Instance.IsStartedTutorialPlayerExist) ||
                this.ProgressMapManager.IsAutoGoToNext)
            {
                this.Pointer.SetActive(false);
                return;
            }

            if (!this.Pointer.activeInHierarchy)
            {
                this.UpdateState();
            }
        }

        private void OnDestroy()
        {
            if (Contexts.World.worldListenerUIEntity.hasWorldMainDungeonAnyZoneListener) Contexts.World.worldListenerUIEntity.RemoveWorldMainDungeonAnyZoneListener(this);
        }

        public void OnWorldMainDungeonAnyZone(WorldEntity entity, int zone)
        {
            this.UpdateState();
        }
    }
}
