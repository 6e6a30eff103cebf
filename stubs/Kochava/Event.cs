// Stand-in for the Kochava analytics SDK (Kochava.Event, Kochava.EventType): an analytics event
// with a name or standard type, a price and custom key/value pairs.
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace Kochava
{
    public enum EventType
    {
        Purchase,
    }

    public class Event
    {
        public string name;
        public double price;

        private readonly string _eventName;
        private readonly List<KeyValuePair<string, string>> _custom = new List<KeyValuePair<string, string>>();

        /// <summary>A custom event with the given name.</summary>
        public Event(string eventName)
        {
            _eventName = eventName;
        }

        /// <summary>A standard event; its name is the type's name.</summary>
        public Event(EventType eventType)
        {
            _eventName = eventType.ToString();
        }

        public void SetCustomValue(string key, string value)
        {
            Set(key, value);
        }

        public void SetCustomValue(string key, double value)
        {
            Set(key, value.ToString(CultureInfo.InvariantCulture));
        }

        private void Set(string key, string value)
        {
            int index = _custom.FindIndex(pair => pair.Key == key);
            var pair = new KeyValuePair<string, string>(key, value);
            if (index >= 0) _custom[index] = pair;
            else _custom.Add(pair);
        }

        /// <summary>The event as one line: its name, then each set value as key=value.</summary>
        public override string ToString()
        {
            var text = new StringBuilder(_eventName);
            if (name != null) text.Append(" name=").Append(name);
            if (price != 0) text.Append(" price=").Append(price.ToString(CultureInfo.InvariantCulture));
            foreach (var pair in _custom)
                text.Append(' ').Append(pair.Key).Append('=').Append(pair.Value);
            return text.ToString();
        }
    }
}
