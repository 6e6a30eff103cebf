// Stand-in for the Odin inspector plugin (Sirenix.OdinInspector.SerializedScriptableObject): a
// ScriptableObject whose fields Odin would serialize; here it is the Unity stand-in's ScriptableObject.
namespace Sirenix.OdinInspector
{
    public abstract class SerializedScriptableObject : UnityEngine.ScriptableObject
    {
    }
}
