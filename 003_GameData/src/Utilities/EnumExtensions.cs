/*
 * Extension methods that read attributes from enum members through reflection. GetAttribute finds
 * the member named by the value's ToString and returns its first attribute of the requested type.
 * The other three methods use it to map a value to its description, GameObject name or currency
 * type, each with a fallback when the attribute is absent.
 */
using System;
using System.ComponentModel;
using System.Reflection;

#pragma warning disable CS1591

namespace Utilities
{
    public static class EnumExtensions
    {
        /// <summary>
        /// Returns null when the member lacks the attribute. A value that names no single member,
        /// such as a number outside the enum, makes GetMember return an empty array, and the [0]
        /// index then throws.
        /// </summary>
        public static T GetAttribute<T>(this Enum eValue) where T : Attribute
        {
            var attributes = eValue.GetType().GetMember(eValue.ToString())[0].GetCustomAttributes(typeof(T), false);

            if (attributes.Length == 0)
            {
                return default(T);
            }

            return (T)attributes[0];
        }

        public static string ToDescription(this Enum eValue)
        {
            DescriptionAttribute attribute = eValue.GetAttribute<DescriptionAttribute>();

            if (attribute != null)
            {
                return attribute.Description;
            }

            return eValue.ToString();
        }

        public static string ToGameObjectName(this Enum eValue)
        {
            var attribute = eValue.GetAttribute<GameObjectNameAttribute>();
            if (attribute != null)
            {
                return attribute.GameObjectName;
            }

            return eValue.ToString();
        }

        /// <summary>
        /// Falls back to CrnType.none when the member has no CrnTypeAttribute.
        /// </summary>
        public static CrnType ToCurrencyType(this Enum eValue)
        {
            var crnTypeAttribute = eValue.GetAttribute<CrnTypeAttribute>();
            if (crnTypeAttribute != null)
            {
                return crnTypeAttribute.CurrencyType;
            }
            return CrnType.none;
        }
    }
}
