// Stand-in for the Unity engine (UnityEngine.UI Shadow, Outline; uGUI): mesh effects that are only
// switched on and off here; no mesh is built.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Shadow : UIBehaviour { }
    public class Outline : Shadow { }
}
