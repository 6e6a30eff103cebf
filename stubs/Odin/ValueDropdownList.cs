// Stand-in for the Odin inspector plugin (Sirenix.OdinInspector.ValueDropdownList<T> and
// ValueDropdownItem<T>): a list of (label, value) entries that an inspector dropdown offers.
using System.Collections.Generic;

namespace Sirenix.OdinInspector
{
    public struct ValueDropdownItem<T>
    {
        public string Text;
        public T Value;

        public ValueDropdownItem(string text, T value)
        {
            Text = text;
            Value = value;
        }

        public override string ToString() => Text ?? (Value == null ? "" : Value.ToString());
    }

    public class ValueDropdownList<T> : List<ValueDropdownItem<T>>
    {
        /// <summary>Adds an entry shown as text that stands for value.</summary>
        public void Add(string text, T value)
        {
            Add(new ValueDropdownItem<T>(text, value));
        }
    }
}
