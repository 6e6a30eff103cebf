// Stand-in for the Unity engine (UnityEngine.EventSystems.UIBehaviour, uGUI): base of the UI components,
// its lifecycle methods are virtual so the controls and the game's subclasses can extend them.
namespace UnityEngine.EventSystems
{
    public abstract class UIBehaviour : MonoBehaviour
    {
        protected virtual void Awake() { }
        protected virtual void OnEnable() { }
        protected virtual void Start() { }
        protected virtual void OnDisable() { }
        protected virtual void OnDestroy() { }
        protected virtual void OnRectTransformDimensionsChange() { }

        public virtual bool IsActive() => isActiveAndEnabled;
        public bool IsDestroyed() => this == null;
    }
}
