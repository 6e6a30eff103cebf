// Stand-in for the Odin inspector plugin (Sirenix.OdinInspector attributes): inspector marks that
// only the editor reads; here they carry their arguments and nothing acts on them.
using System;

namespace Sirenix.OdinInspector
{
    /// <summary>Shows a member in the inspector even when it is not serialized.</summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = false, Inherited = true)]
    public class ShowInInspectorAttribute : Attribute
    {
    }

    /// <summary>Shows a method as a button in the inspector, with the given label.</summary>
    [AttributeUsage(AttributeTargets.Method, AllowMultiple = false, Inherited = true)]
    public class ButtonAttribute : Attribute
    {
        public string Name;

        public ButtonAttribute()
        {
        }

        public ButtonAttribute(string name)
        {
            Name = name;
        }
    }
}
